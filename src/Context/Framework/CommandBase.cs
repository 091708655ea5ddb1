using strange.extensions.command.impl;

namespace com.bribevex.Context
{
    /// <summary>
    /// 命令基类
    /// </summary>
    public abstract class CommandBase : Command
    {
    }
}
