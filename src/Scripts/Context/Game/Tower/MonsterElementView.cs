/*
 * Drives one monster in the tower defense scene. Init takes the owning defense view and a monster
 * table row, sets full HP from the row and the level difficulty, and starts a linear DOTween path
 * tween along the defense view's path. When the tween completes, the monster shrinks away and the
 * game is failed. Each frame, Update reads the pause flag on TowerModel to pause or resume that
 * tween. While the game is not paused, it also turns the monster sprite to face its movement. Two
 * timers swap the body between two sprites and cycle the trail through three sprites. SetHp
 * shrinks the HP bar and reports a kill, and Init must run before any of this, since Update reads
 * df and table.
 */
using System.Linq;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class MonsterElementView : AutoInjectUI
    {
        [AutoUIInject("imgHP")]
        public Image imgHP;
        [AutoUIInject("imgHPBg")]
        public Image imgHPBg;
        [AutoUIInject("monster")]
        public Transform monster;
        [AutoUIInject("monster/imgMonster")]
        public Image imgMonster;
        [AutoUIInject("monster/imgWeiYan")]
        public Image imgWeiYan;
        [AutoUIInject]
        public EventTriggerListener listener;

        private double fullHP;
        private DefenseElementView df;
        public double crtHp;
        public TableTemplateMonster table;
        private float imgMonsterChangeTime;
        private float imgWeiChangeTime;
        private int crtMonsterSpriteIndex;
        private int crtWeiSpriteIndex;
        private float hpFullWidth;

        private Vector3 lastLocalPos;

        private Tweener tweener;

        public void Init(DefenseElementView df, TableTemplateMonster table)
        {
            this.df = df;
            this.table = table;
            // Full HP is the table HP scaled by the level's difficulty factor; for example, hp 100
            // with diff 1.5 gives 150.
            fullHP = table.hp * df.TablePassLevel.diff;
            crtHp = fullHP;
            crtMonsterSpriteIndex = 1;
            imgMonsterChangeTime = 0;
            // The background width is cached as the 100% bar width, and SetHp sizes the bar as a
            // fraction of it.
            hpFullWidth = imgHPBg.rectTransform.rect.width;
            // lastLocalPos is read before the jump to the first path point, so the first rotation
            // uses the step from the spawn spot to the path start.
            lastLocalPos = transform.localPosition;
            transform.position = df.MonsterPath.First();
            RSpriteLoader.SetSprite(imgMonster, table.sprite1, false, null);
            StartMove();
        }

        /// <summary>
        /// While paused, the tween is paused and rotation is frozen, but the sprite animation below
        /// keeps running in both states.
        /// </summary>
        private void Update()
        {
            if (Singleton<TowerModel>.Instance.isGamePause)
            {
                SetMoveAnim(false);
            }
            else
            {
                ChangeRotateState();
                SetMoveAnim(true);
            }

            ChangeSpriteState();
        }

        public void ChangeSpriteState()
        {
            imgMonsterChangeTime += Time.deltaTime;
            // The timer is reset to zero rather than reduced by changeTime, so any time left over
            // past the threshold is dropped.
            if (imgMonsterChangeTime >= table.changeTime)
            {
                if (crtMonsterSpriteIndex == 1)
                {
                    RSpriteLoader.SetSprite(imgMonster, table.sprite2, false, null);

                    crtMonsterSpriteIndex = 2;
                }
                else
                {
                    RSpriteLoader.SetSprite(imgMonster, table.sprite1, false, null);

                    crtMonsterSpriteIndex = 1;
                }

                imgMonsterChangeTime = 0;
            }

            imgWeiChangeTime += Time.deltaTime;
            // crtWeiSpriteIndex starts at its default of 0, which falls to the last branch. The
            // trail therefore shows 03 first, then cycles 01, 02, 03, changing every 0.1 seconds.
            if (imgWeiChangeTime >= totalWeiChangeTime)
            {
                if (crtWeiSpriteIndex == 1)
                {
                    RSpriteLoader.SetSprite(imgWeiYan, SpriteId.weiyan_enemy_01);
                    crtWeiSpriteIndex = 2;
                }
                else if (crtWeiSpriteIndex == 2)
                {
                    RSpriteLoader.SetSprite(imgWeiYan, SpriteId.weiyan_enemy_02);
                    crtWeiSpriteIndex = 3;
                }
                else
                {
                    RSpriteLoader.SetSprite(imgWeiYan, SpriteId.weiyan_enemy_03);
                    crtWeiSpriteIndex = 1;
                }

                imgWeiChangeTime = 0;
            }
        }

        public void ChangeRotateState()
        {
            if (!df.IsGameEnd)
            {
            // The facing comes from this frame's displacement. A zero step gives an angle of 0
            // from Vector3.SignedAngle, which points the sprite straight up.
            var deltaPos = this.transform.localPosition - lastLocalPos;
            var angle = AngleUp360(deltaPos);
                this.monster.transform.localEulerAngles = new Vector3(0, 0, angle);
                lastLocalPos = this.transform.localPosition;
            }
        }

        public bool SetHp(double Damage)
        {
            // HP is clamped at zero. For example, 150 HP taking 60 damage leaves 90, scale 0.6,
            // and a bar 0.6 of the full width. The method returns true once HP sits at zero.
            this.crtHp = Mathf.Max(0, (float)(this.crtHp - Damage));
            var scale = (float)(this.crtHp / fullHP);
            imgHP.rectTransform.sizeDelta = new Vector2(scale * hpFullWidth, imgHP.rectTransform.rect.height);
            return this.crtHp == 0;
        }

        public void StartMove()
        {
            // The duration comes from the defense view for this monster's speed, and the linear
            // ease keeps the speed constant. Completion means the monster reached the path end, so
            // it scales to zero over 0.5 seconds and the game is failed.
            tweener = transform.DOPath(df.MonsterPath, df.CalMstMoveTime(table.speed)).
                     SetEase(Ease.Linear).
                     OnComplete(() =>
                     {
                         transform.DOScale(Vector3.zero, 0.5f);
                         df.GameFail();
                     });
        }

        public void SetMoveAnim(bool isMove)
        {
            // After the game ends, pause and play requests are ignored, so the tween stays as the
            // end-game code left it.
            if (df.IsGameEnd)
            {
                return;
            }

            if (!isMove)
            {
                tweener?.Pause();
            }
            else
            {
                tweener?.Play();
            }
        }

        public void StopMove()
        {
            // Kill(false) ends the tween without completing it, so OnComplete and its GameFail
            // call do not run for a stopped monster.
            if (tweener != null && tweener.IsActive())
            {
                tweener.Kill(false);
            }
        }

        private float totalWeiChangeTime = 0.1f;

        /// <summary>
        /// This is the signed angle from the movement vector to up, measured around the back axis.
        /// Moving up gives 0. Moving right gives -90, which turns an up-facing sprite to face
        /// right.
        /// </summary>
        public float AngleUp360(Vector3 target)
        {
            return Vector3.SignedAngle(target, Vector3.up, Vector3.back);
        }
    }
}
