/*
 * Reads sprite rows of a name and an atlas path. After the table is loaded, CalcSpriteIndex walks
 * every row once to fill a static name-to-id map and to give each sprite its position within its
 * atlas. IsExist answers from that map, so it knows names only after CalcSpriteIndex has run.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// Class template for sprite.
    /// </summary>
    public class TableTemplateSprite : TableTemplateBase, ITableTemplateEnum
    {
        public string SpriteName;
        public string AtlasResourcePath;

        public int SpriteIndex { get; private set; }

        public TableTemplateSprite(int lineIndex)
            : base(lineIndex)
        { }

        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);

            s.Parse(LineIndex, ref SpriteName);
            s.Parse(LineIndex, ref AtlasResourcePath);
        }

        #region ITableTemplateEnum
        public string EnumString
        {
            get
            {
                return SpriteName;
            }
        }

        public string Comment
        {
            get
            {
                return SpriteName;
            }
        }
        #endregion

        /// <summary>
        /// Shared by all instances and not cleared in this class; a repeated sprite name keeps the
        /// id of its first row.
        /// </summary>
        public static Dictionary<string, int> SpriteNameIds = new Dictionary<string, int>();

        public static void CalcSpriteIndex()
        {
            string lastAtlasName = string.Empty;
            int lastSpriteIndex = -1;

            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateSprite>(
                (template) =>
                {
                    // fill name ids
                    if (!SpriteNameIds.ContainsKey(template.SpriteName))
                    {
                        SpriteNameIds.Add(template.SpriteName, template.TemplateId);
                    }

                    // fill index
                    if (string.CompareOrdinal(template.AtlasResourcePath, lastAtlasName) == 0)
                    {
                        ++lastSpriteIndex;
                    }
                    else
                    {
                        lastAtlasName = template.AtlasResourcePath;
                        lastSpriteIndex = 0;
                    }
                    template.SpriteIndex = lastSpriteIndex;
                }
            );
        }

        public static bool IsExist(string name)
        {
            return SpriteNameIds.ContainsKey(name);
        }
    }
}
