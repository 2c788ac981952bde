namespace NorraRo
{
    /// <summary>
    /// Display order of the menu sections, on the dish sequence screen without a group choice.
    /// </summary>
    public class frmSectionSeq : frmSubmenuSeq
    {
        public frmSectionSeq()
        {
            Text = "Section Seq";
            sqlGroups = null;
            sqlItems = "select cast(roomid as char) as ID, enname as ename, CnName as cname from sections order by showseq, roomid";
            tableName = "sections";
            keyField = "roomid";
            seqField = "showseq";
        }
    }
}
