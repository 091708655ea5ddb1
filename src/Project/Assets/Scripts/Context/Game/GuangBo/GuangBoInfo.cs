/*
 * Describes one broadcast by its source, table id and whether the login-time switch controls it.
 * Content looks up the text in the client broadcast table.
 */
using com.bribevex.Common;

namespace com.bribevex.Context.Game.GuangBo
{
    /// <summary>
    /// 一条广播
    /// </summary>
    public class GuangBoInfo
    {
        public readonly bool IsClientGuangBo;   //客户端表client_guangbo里的
        public readonly int Id;                 //表id
        public readonly bool IsCanControl;      //受登录时的广播开关控制

        public GuangBoInfo(bool isClientGuangBo, int id, bool isCanControl)
        {
            IsClientGuangBo = isClientGuangBo;
            Id = id;
            IsCanControl = isCanControl;
        }

        public string Content
        {
            get
            {
                TableTemplateClientGuangbo row;
                // Gives an empty string when the broadcast is not a client one or its id is not in
                // sClientGuangBoDic.
                return IsClientGuangBo && TableTemplateClientGuangbo.sClientGuangBoDic.TryGetValue(Id, out row) ? row.Content : string.Empty;
            }
        }
    }
}
