namespace NorraRo
{
    /// <summary>
    /// Display order of the child dishes (rows whose parentid is another dish) under one parent
    /// dish, on the dish sequence screen.
    /// </summary>
    public class frmSubmenuSeq2 : frmSubmenuSeq
    {
        public frmSubmenuSeq2()
        {
            Text = "SubMenu Seq";
            sqlGroups = "select p.submenuid as grp, p.EnDishName as ename, p.CnDishName as cname from submenu p where exists (select 1 from submenu c where c.parentid = p.submenuid) order by p.MenuCatagoryID, p.ShowSeq, p.submenuid";
            sqlItems = "select submenuid as ID, EnDishName as ename, CnDishName as cname, parentid as grp from submenu where parentid <> '0' and parentid <> '' order by ShowSeq, submenuid";
        }
    }
}
