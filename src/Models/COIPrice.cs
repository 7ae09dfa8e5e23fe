/*
 * Pairs an application type with its price; ToString joins the two with one space, so type "New"
 * with Price 1500 gives "New 1500".
 */
using System.Web;

namespace LANVIRIA.Models
{
    public class COIPrice
    {
        public int Id { set; get; }
        public string ApplicationType { set; get; }
        public decimal Price { set; get; }
        public override string ToString()
        {
            return this.ApplicationType + " " + this.Price.ToString();
        }
    }
}
