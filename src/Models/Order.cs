/*
 * Holds one order's id, date, customer and shipping destination as plain settable properties;
 * OSSDBContext has no set for it.
 */
using System;
using System.Web;

namespace LANVIRIA.Models
{
    public class Order
    { 
        public int OrderID { get; set; }
        public DateTime OrderDate { get; set; }
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string ShipCountry { get; set; }
        public string ShipCity { get; set; }
    }
}
