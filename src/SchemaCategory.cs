/*
 * Plain data holder pairing a category number with its name, both stored as strings with no checks
 * or defaults.
 */
namespace Obremex.LuckyDraw
{
    public class SchemaCategory
    {
        private string number;
        private string name;

        public string Number
        {
            get { return this.number; }
            set { this.number = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }
}
