/*
 * Hands out login notice pictures one at a time from a serialized list, moving a private cursor
 * forward on each call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    [Serializable]
    public class AfficheAfterLoginConfig : JsonData
    {

        public bool IsShowAferLogin;
        [SerializeField]
        private List<NoticePictrues> _loginNoticePictures;

        public List<NoticePictrues> GetNoticePictrues
        {
            get
            {
                return _loginNoticePictures;
            }
        }

        private int _currentIndex;


        /// <summary>
        /// Past the end this returns null once and rewinds, so two items give item 0, item 1, null,
        /// item 0; an empty list always returns null.
        /// </summary>
        public NoticePictrues GetNoticePictrue()
        {
            if(_currentIndex >= GetNoticePictrues.Count)
            {
                _currentIndex = 0;
                return null;
            }
            return GetNoticePictrues[_currentIndex++];
        }

        [Serializable]
        public class NoticePictrues
        {
            public int Index;
            public string SpriteName;
        }
    }
}
