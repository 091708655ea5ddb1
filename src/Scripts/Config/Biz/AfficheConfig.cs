/*
 * Splits one serialized list of login notices into two views by each notice's IsBeforeLogin value.
 * Each view builds a new list on every read and keeps the stored order, so callers can change the
 * result without touching the stored notices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    [Serializable]
    public class AfficheConfig : JsonData
    {

        public bool IsShowBeforeLogin;

        [SerializeField]
        private List<NoticeInfo> _loginNoticeinfos;

        public List<NoticeInfo> GetBeforeLoginNoticeInfos
        {
            get
            {
                List<NoticeInfo> isBeforeLoginNorticeinfos = new List<NoticeInfo>();
                // An empty stored list gives an empty result; only notices whose IsBeforeLogin is
                // exactly 1 are kept here.
                for (int i = 0; i < _loginNoticeinfos.Count; i++)
                {
                    if (_loginNoticeinfos[i].IsBeforeLogin == 1)
                    {
                        isBeforeLoginNorticeinfos.Add(_loginNoticeinfos[i]);
                    }
                }
                return isBeforeLoginNorticeinfos;
            }
        }

        public List<NoticeInfo> GetAferLoginNoticeInfos
        {
            get
            {
                List<NoticeInfo> isAferLoginNorticeinfos = new List<NoticeInfo>();
                // Notices are kept only when IsBeforeLogin is 0, so a value such as 2 appears in
                // neither view.
                for (int i = 0; i < _loginNoticeinfos.Count; i++)
                {
                    if (_loginNoticeinfos[i].IsBeforeLogin == 0)
                    {
                        isAferLoginNorticeinfos.Add(_loginNoticeinfos[i]);
                    }
                }
                return isAferLoginNorticeinfos;
            }
        }

        [Serializable]
        public class NoticeInfo
        {
            public int Index;

            public string Name;

            public string Content;

            public int IsGongHao;

            public int IsBeforeLogin;
        }
    }
}
