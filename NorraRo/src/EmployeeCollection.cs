using System.Collections;

namespace NorraRo
{
    /// <summary>
    /// Typed list of employees; the screens bind it as a DataSource (staffID, FullName).
    /// </summary>
    public class EmployeeCollection : CollectionBase
    {
        public void Add(Employee emp)
        {
            List.Add(emp);
        }

        /// <summary>
        /// The employee with that staff ID, or null.
        /// </summary>
        public Employee Find(int staffID)
        {
            foreach (Employee emp in List)
            {
                if (emp.staffID == staffID) return emp;
            }
            return null;
        }
    }
}
