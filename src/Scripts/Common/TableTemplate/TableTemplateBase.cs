/*
 * Base class for the row objects of a configuration table. Each object keeps a template id and the
 * row index it was built from, and MapData fills its fields from an ITableSerializer. Subclasses
 * override MapData and call the base version first, so the template id is parsed before their own
 * columns. PostImportData is an overridable hook whose body is empty here.
 */
namespace com.bribevex.Common
{

    /// <summary>
    /// 配置表对象需继承的基类
    /// 每个配置表生成相应的对象类，提供MapData方法进行导入，由代码生成提供实现
    /// </summary>
	public abstract class TableTemplateBase : ITableTemplateBase, IData
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        private int _templateId;

        /// <summary>
        /// Publicly settable, but MapData overwrites it with the parsed value.
        /// </summary>
        public int TemplateId
        {
            get
            {
                return _templateId;
            }
            set
            {
                _templateId = value;
            }
        }

        /// <summary>
        /// 行号
        /// 配置表是按行配置，某些项目除行号不变动外行序号可能变化，记录行号可确保在相同配置行修改第一列ID后，对相应配置行进行修改
        /// </summary>
        private int _lineIndex;
        /// <summary>
        /// Read-only; only the index-taking constructor assigns it, and it is passed to every Parse
        /// call.
        /// </summary>
        public int LineIndex
        {
            get
            {
                return _lineIndex;
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="lineIndex">cvs的行序</param>
        protected TableTemplateBase(int lineIndex)
        {
            _lineIndex = lineIndex;
        }

        /// <summary>
        /// Leaves _lineIndex at 0, so rows built this way all parse with index 0.
        /// </summary>
        protected TableTemplateBase()
        {
        }

        /// <summary>
        /// data struct process
        /// </summary>
        public virtual void MapData(ITableSerializer s)
        {
            // XXX 子类需要调用基类该方法
            s.Parse(LineIndex, ref _templateId);
        }

        public virtual void PostImportData()
        {
            // XXX 子类需要调用基类该方法
        }
    }
}
