/*
 * Builds small in-memory tables for TableSerializer and checks how template classes map their
 * cells: numbers, enums by name, empty cells, bar-separated arrays, vectors and colours, a board's
 * monster path, and bad or short rows. Table stores each distinct cell string once in a shared
 * cache and keeps rows as ushort indices into it. Map checks that the row exists before MapData
 * reads it.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.Game.Tower;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("game")]
    public class TableSerializerTests
    {
        // rows of cells -> the grid of string indices and the shared string cache that TableSerializer reads
        private static TableSerializer Table(string name, params string[][] rows)
        {
            var cache = new List<string>();
            var grid = new List<List<ushort>>();
            foreach (var row in rows)
            {
                var line = new List<ushort>();
                foreach (var cell in row)
                {
                    // Equal strings share one index, so the cells "1", "x", "1" give the indices
                    // 0, 1, 0.
                    int index = cache.IndexOf(cell);
                    if (index < 0)
                    {
                        index = cache.Count;
                        cache.Add(cell);
                    }
                    line.Add((ushort)index);
                }
                grid.Add(line);
            }
            return new TableSerializer(name, grid, cache);
        }

        private static T Map<T>(TableSerializer s, T template) where T : TableTemplateBase
        {
            // The test fails here when the serializer refuses the row.
            Assert.True(s.CheckRow(template.LineIndex));
            template.MapData(s);
            return template;
        }

        [Fact]
        public void TowerRowMapsNumbersEnumsByNameAndEmptyCells()
        {
            var s = Table("tank",
                new[] { "1", "炮塔1", "10", "1.5", "3", "20", "1.8", "5", "100", "123456789.123", "1.07", "1", "", "0.5", "Tower1_10_0", "" });
            var tower = Map(s, new TableTemplateTower(0));

            Assert.Equal(1, tower.TemplateId);
            Assert.Equal("炮塔1", tower.name);
            Assert.Equal(1.5f, tower.atkSpeed);
            Assert.Equal(123456789.123, tower.basePrice);
            // Empty cells map to -1 for the int freeTowerLevel and to GetEnumInvalid for the
            // sprite enum.
            Assert.Equal(-1, tower.freeTowerLevel);
            Assert.Equal(SpriteId.Tower1_10_0, tower.towerSprite);
            Assert.Equal(TypeUtils.GetEnumInvalid<SpriteId>(), tower.bgSprite);
        }

        [Fact]
        public void ArrayCellsSplitOnBar()
        {
            var s = Table("voice",
                new[] { "7", "merge", "Merge", "x", "200", "11|12|13" },
                new[] { "8", "buy", "Buy", "x", "0", "" });

            // 11|12|13 becomes three ints. An empty cell becomes an empty array.
            Assert.Equal(new[] { 11, 12, 13 }, Map(s, new TableTemplateVoice(0)).AudioIds);
            var empty = Map(s, new TableTemplateVoice(1));
            Assert.Equal("Buy", empty.VoiceId);
            Assert.Empty(empty.AudioIds);
        }

        [Fact]
        public void VectorAndColourCells()
        {
            TableSerializer s = Table("cells", new[] { "5", "1|2|3", "255|0|51", "4|5", "", "1|2" });
            var vector = Vector3.one;
            var colour = new Color();
            var vector4 = Vector4.zero;
            var empty = Vector2.zero;
            var wrongCount = new Vector3(9, 9, 9);

            Assert.True(s.CheckRow(0));
            // The id cell is skipped so that the chained Parse calls start on the vector cells,
            // each call reading the next cell.
            s.SkipField(0);
            s.Parse(0, ref vector).Parse(0, ref colour).Parse(0, ref vector4).Parse(0, ref empty).Parse(0, ref wrongCount);

            Assert.Equal(new Vector3(1, 2, 3), vector);
            Assert.Equal(1f, colour.r);
            Assert.Equal(0f, colour.g);
            // Colour components are divided by 255, so 51 gives 0.2 and 255 gives 1. With three
            // components, alpha comes back as 1.
            Assert.Equal(0.2f, colour.b, 5);
            Assert.Equal(1f, colour.a);
            Assert.Equal(Vector4.zero, vector4);
            Assert.Equal(Vector2.zero, empty);
            // A Vector4 given two numbers, an empty cell and a Vector3 given two numbers all come
            // back zero, even when the vector held 9s before.
            Assert.Equal(Vector3.zero, wrongCount);
        }

        [Fact]
        public void MonsterPathEndsAtTheBaseAndLeavesOutARoadTileOffIt()
        {
            // the shipped first board with one more road tile, bottom left, that no road reaches
            var s = Table("bg_array", new[] { "1", "4,2,2,2,2,3,1,1,1,1,2,1,3,2,2,2,2,3,3,2,1,1,1,3,3,2,2,2,2,5,2,3,3,3,3,3",
                "6_11", "bg01_01,bg01_02,bg01_01", "1" });
            var board = Map(s, new TableTemplateBgArray(0));
            // Run on a task so that a search which never ends fails after 5 seconds instead of
            // hanging the test run.
            var path = System.Threading.Tasks.Task.Run(() => board.GetMonsterPath());

            Assert.True(path.Wait(5000), "the path search never ended");
            // The path runs from 0,0 to 5,4, and the unreached road tile at 0,5 is not on it.
            Assert.Equal(new TowerPos(0, 0), path.Result[0]);
            Assert.Equal(new TowerPos(5, 4), path.Result[path.Result.Count - 1]);
            Assert.DoesNotContain(new TowerPos(0, 5), path.Result);
        }

        [Fact]
        public void BadCellKeepsTheCursorMovingAndShortRowIsRefused()
        {
            var s = Table("monster",
                new[] { "3", "abc", "50", "120", "tank_bg_39", "NoSuchSprite", "1500" },
                new[] { "4", "10" });

            var monster = Map(s, new TableTemplateMonster(0));
            // "abc" gives hp 0, yet the next cells still land in reward and speed, so a bad cell
            // does not shift the fields after it. NoSuchSprite becomes the invalid SpriteId, and
            // 1500 reads as 1.5.
            Assert.Equal(0, monster.hp);
            Assert.Equal(50, monster.reward);
            Assert.Equal(120, monster.speed);
            Assert.Equal(SpriteId.tank_bg_39, monster.sprite1);
            Assert.Equal(TypeUtils.GetEnumInvalid<SpriteId>(), monster.sprite2);
            Assert.Equal(1.5f, monster.changeTime);

            // A row of two cells is refused, and index 2 is past the last row.
            Assert.False(s.CheckRow(1));
            Assert.False(s.CheckRow(2));
        }
    }
}
