/*
 * Holds a name with a start and end time; the values are fixed in the constructor and exposed
 * through read-only properties.
 */
using System;

namespace DailyReportRegister.Control
{
    public class PickupColumn
    {
        private string name = null;
        private DateTime startDate;
        private DateTime endDate;

        public PickupColumn(string Name, DateTime StartDate, DateTime EndDate)
        {
            this.name = Name;
            this.startDate = StartDate;
            this.endDate = EndDate;
        }

        public string Name { get { return name; } }
        public DateTime StartDate { get { return startDate; } }
        public DateTime EndDate { get { return endDate; } }
    }
}
