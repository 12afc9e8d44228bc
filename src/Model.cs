/*
 * Holds plain data types for the draw. A.Clone returns a new A with field a copied. IO carries a
 * number and a name as strings. LuckyResult pairs one LuckyItem with the list of Goal objects
 * drawn for it, and adding to that list ignores any object already in it.
 */
using System.Collections.Generic;

namespace Obremex.LuckyDraw
{
    public class A
    {
        public int a;
        public A Clone()
        { 
        
            A cloneObj = new A();


            cloneObj.a = a;
            return cloneObj;
        }
    }
    public class IO
    {
        private string _number;

        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    public class LuckyResult
    {
        private LuckyItem _luckyItem;

        public LuckyItem LuckyItem
        {
            get { return _luckyItem; }
            set { _luckyItem = value; }
        }
        private List<Obremex.LuckyDraw.Model.Goal> _luckyMans;

        public List<Obremex.LuckyDraw.Model.Goal> LuckyMans
        {
            get { return _luckyMans; }
            set { _luckyMans = value; }
        }

        /// <summary>
        /// The list is created here, so LuckyMans is never null right after construction, though
        /// the public setter can still replace it with null.
        /// </summary>
        public LuckyResult()
        {
            this.LuckyMans = new List<Obremex.LuckyDraw.Model.Goal>();
        }
        /// <summary>
        /// Duplicates are found by reference identity, not by value, so two distinct Goal objects
        /// with equal contents are both kept. Each add scans the whole list, so adding n names
        /// costs on the order of n squared comparisons.
        /// </summary>
        public void AddLuckyName(Obremex.LuckyDraw.Model.Goal name)
        {
            foreach (Obremex.LuckyDraw.Model.Goal obj in this.LuckyMans)
            {
                if (object.ReferenceEquals(obj, name))
                {
                    return;
                }                
            }
            this.LuckyMans.Add(name);
        }
        /// <summary>
        /// Each entry goes through AddLuckyName, so repeats inside names, or names already in the
        /// result, are added only once; a null names list makes the foreach throw
        /// NullReferenceException.
        /// </summary>
        public void AddLuckyNames(List<Obremex.LuckyDraw.Model.Goal> names)
        {
            foreach (Obremex.LuckyDraw.Model.Goal name in names)
            {
                AddLuckyName(name);
            }
        }

    }

}
