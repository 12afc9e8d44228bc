/*
 * Scene subclass that tracks the numbers drawn for the current prize, along with white and black
 * name lists, the prize item and its parent, a run status and a display flag. AddLuckyName appends
 * a number only if it isn't already present, and Reset empties that list in place. CountLayout and
 * generateNames are virtual hooks whose base bodies do nothing.
 */
using System.Collections.Generic;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw
{
    public class LuckyScene : Scene
    {
        public bool IsGenerateResult = false;


        /// <summary>
        /// 存放当前奖品被抽中的号码
        /// </summary>
        private List<Number> m_lsLuckyNames;
        public List<Number> Luckys
        {
            get { return m_lsLuckyNames; }
            set { m_lsLuckyNames = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LuckyScene()
        {
            // Creates the list up front so AddLuckyName and Reset can use it without null checks.
            Luckys = new List<Number>();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset()
        {
            // Clears the existing list rather than replacing it, so any caller holding the Luckys
            // reference sees it emptied.
            Luckys.Clear();
        }
        /// <summary>
        /// 加入中奖号码，并检测没有重复的
        /// </summary>
        public void AddLuckyName(Number name)
        {
            foreach(Number nm in Luckys)
            {
                // Uses ==, which compares references unless Number defines its own operator. Two
                // distinct Number objects with equal content are therefore both added in that
                // case.
                if(nm == name)
                    return;
            }
            Luckys.Add(name);
        }

        /// <summary>
        /// 白名单
        /// </summary>
        public List<string> WhiteNames { get; set; }
        /// <summary>
        /// 黑名单
        /// </summary>
        public List<string> BlackNames { get; set; }


        private LuckyItem m_item;
        public LuckyItem item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        private LuckyRunStatus m_status;

        public LuckyRunStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        private bool m_bIsShowLuckyItem;

        public bool IsShowLuckyItem
        {
            get { return m_bIsShowLuckyItem; }
            set { m_bIsShowLuckyItem = value; }
        }

        private LuckyItem m_liParent;

        public LuckyItem liParent
        {
            get { return m_liParent; }
            set { m_liParent = value; }
        }

        public void ExceptLuckyMans(bool isInInit)
        {
            LuckyItem tmpli;
            foreach (LuckyResult lr in SchemaManager.Instance.Results)
            {
                tmpli = lr.LuckyItem;
                if (!tmpli.IsAllowRepeatGoal)
                {
                    foreach (Goal g in lr.LuckyMans)
                    {
                    }
                }                
            }
        }

        /// <summary>
        /// The base version does nothing; subclasses override it to lay out for the given screen
        /// size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CountLayout(int scrWidth, int scrHeight)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void generateNames()
        {

        }
    }
}
