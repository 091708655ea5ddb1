/*
 * Runs one placed tower every frame. It keeps or finds a target through the owning
 * DefenseElementView, turns toward it and fires on a timer that TowerModel's speedRate shortens.
 * It also shows an effect object while that rate is not 1. Init must run before the first Update,
 * which reads df and the table data Init sets.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using com.bribevex.SDK;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Tower
{
    public class TowerElementView : AutoInjectUI
    {


        [AutoUIInject("level/txLevel")]
        public LinkImageText txLevel;

        [AutoUIInject("imgTower")]
        public Image imgTower;

        [AutoUIInject("imgBg")]
        public Image imgBg;

        [AutoUIInject("SkillJiasu")]
        public GameObject SkillJiasu;

        public TableTemplateTower Table { get; private set; }
        public TableTemplateBullet TableBullet { get; private set; }
        BulletType bulletType { get { return TableBullet.type; } }

        public MonsterElementView TargetMonster { get; private set; }

        public EventTriggerListener listener;
        /// <summary>
        /// The base interval divided by the shared rate, so 0.5 seconds at rate 2 becomes 0.25.
        /// </summary>
        public float AttackBaseTime { get { return attackBasetime / Singleton<TowerModel>.Instance.speedRate; } }
        float attackTime,attackBasetime, shootAnimTime;

        Vector3 targetAttackScale;

        private void Awake()
        {
            listener = GetComponent<EventTriggerListener>();
        }

        DefenseElementView df;

        public void Init(DefenseElementView df, TowerData data)
        {
            this.df = df;
            Table = ManagerMediator.DataManager.GetTableData<TableTemplateTower>(data.level);
            TableBullet = ManagerMediator.DataManager.GetTableData<TableTemplateBullet>(Table.bulletId);
            // atkSpeed 2 gives a 0.5 second interval and an animation time of min(0.1, 0.25) =
            // 0.1.
            attackBasetime = 1f / Table.atkSpeed;
            shootAnimTime = Mathf.Min(0.1f,attackBasetime/2f);
            // Starting the timer full lets the first shot fire as soon as a target appears,
            // provided the speed rate is at least 1.
            attackTime = attackBasetime;
            txLevel.text = data.level.ToString();
            imgTower.SetSprite(Table.towerSprite);
            imgBg.SetSprite(Table.bgSprite);
            // Ball towers keep scale one when firing; the other listed types squash to 1.1 by 0.9.
            switch (bulletType)
            {
                case BulletType.Ball:
                    targetAttackScale = Vector3.one;
                    break;
                case BulletType.Bullet:
                case BulletType.Fire:
                case BulletType.Laser:
                    targetAttackScale = new Vector3(1.1f, 0.9f);
                    break;
            }
        }

        public bool canSearch = true;
        void Update()
        {
            GetRecentMst();
            Attack();
            UpdateJiasuEffect();
        }

        public void GetRecentMst()
        {
            // A target that left df's monster list is dropped. The Unity bool test also treats a
            // destroyed target as missing, and a new search happens only while canSearch is set.
            if (!df.mstViews.Contains(TargetMonster))
            {
                TargetMonster = null;
            }
            if (!TargetMonster&&canSearch)
            {
                TargetMonster=df.GetRecentMst(this);
            }
        }

        public void Attack()
        {
            if (TargetMonster && !df.IsGameEnd && !Singleton<TowerModel>.Instance.isGamePause)
            {
                float angle = AngleUp360(imgTower.transform.position, TargetMonster.transform.position);
                imgTower.transform.localEulerAngles = new Vector3(0,0, angle);
                // The timer advances only while there is a target and the game is neither ended
                // nor paused, so idle time does not bank shots.
                if (attackTime >= AttackBaseTime)
                {
                    imgTower.transform.DOScale(targetAttackScale, shootAnimTime).OnComplete(()=>
                    {
                        // This is checked again when the tween ends because the target can die or
                        // change during shootAnimTime; whichever target is current then gets the
                        // bullet.
                        if (TargetMonster)
                        {
                            df.CreatBulletEffects(this, TargetMonster, imgTower.transform);
                        }
                        imgTower.transform.DOScale(Vector3.one, shootAnimTime);
                    });
                    attackTime = 0;
                }
                attackTime += Time.deltaTime;
            }
        }

        public float AngleUp360(Vector3 from, Vector3 target)
        {
            Vector3 relative = target - from;
            // Vector3.Angle returns 0..180 from up. For a target straight to the right it gives
            // 90, the cross product's z is positive, and the result is 270; a target straight to
            // the left stays at 90.
            float angle = Vector3.Angle(relative, Vector3.up);

            // 叉积判断
            if (Vector3.Cross(relative, Vector3.up).z > 0)
            {
                // 如果点在右边，角度转换到[180,360]区间内
                angle = 360 - angle;
            }
            return angle;
        }

        public void UpdateJiasuEffect()
        {
            // SetActive is called only when the current state disagrees with the rate, instead of
            // on every frame.
            if(SkillJiasu.activeSelf==(Singleton<TowerModel>.Instance.speedRate==1))
            SkillJiasu.SetActive(Singleton<TowerModel>.Instance.speedRate != 1);
        }
    }
}
