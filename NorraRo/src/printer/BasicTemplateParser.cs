/*
 * Template parser for a table's printout. The base constructor's htParaValues receives the table
 * id and the current session order id as TABLEID and ORDERID. The three-argument form also stores
 * two extra strings. pushVar adds "ordertype" to the Velocity context.
 */
using System;

using NVelocity.App;
using NVelocity.Context;
using Commons.Collections;

using NVelocity;

using PrintModule;

namespace NorraRo.printer
{
    public class BasicTemplateParser : BasePrintImp
    {
        public BasicTemplateParser(String strTableid)
        {
            htParaValues.Add("TABLEID", strTableid);
            htParaValues.Add("ORDERID", CommonBase.CNN.cSession.ORDERID);

        }
        public BasicTemplateParser(String strTableid, string strAdditional1, string strAdditional2)
            : this(strTableid)
        {
            this.m_Additional1 = strAdditional1;
            this.m_Additional2 = strAdditional2;
        }
      
        protected override void pushVar(VelocityContext pContext)
        {
            if (pContext != null)
            {
               // This is the running buffet type with the "BuffetDefine_" prefix removed, so
               // "BuffetDefine_X" becomes "X".
               pContext.Put("ordertype",CommonBase.CNN.BUFFET_TYPE_RUNNING.Replace("BuffetDefine_",""));
            }
        } 
    }
}
