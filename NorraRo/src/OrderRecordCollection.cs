/*
 * Typed CollectionBase list of OrderRecord objects. Remove silently ignores an index out of range,
 * while item throws on one.
 */
using System.Collections;
using System.Windows.Forms;

namespace NorraRo
{
    public class OrderRecordCollection : CollectionBase
    {
        public void Add(OrderRecord tmpRecord)
        {
            List.Add(tmpRecord);
        }
        public void Remove(int index)
        {
            // Check that the index is in range.
            if (index >= 0 && index < Count)               {       
                List.RemoveAt(index);          
            }
        }
        public OrderRecord item(int index)
        {        
            // The cast assumes that every stored entry is an OrderRecord.
            return (OrderRecord)base.List[index];      
        }

       
    }
}
