/*
 * Reads one table row into GroupId and DangWeiId after the base MapData parses the template id, so
 * the fields are parsed in that order.
 */
namespace com.bribevex.Common
{
	public abstract class TableTemplateLimitTimeActivity : TableTemplateBase
    {
	    public int GroupId;
	    public int DangWeiId;

        public TableTemplateLimitTimeActivity(int lineIndex) : base(lineIndex) {}

		public override void MapData(ITableSerializer s)
	    {
            base.MapData(s);
            s.Parse(LineIndex, ref GroupId);
            s.Parse(LineIndex, ref DangWeiId);
        }
		
		public override void PostImportData()
        {
        }

	}
}
