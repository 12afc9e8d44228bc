/*
 * Holds one goal row as public fields plus Time and Status properties, and TableName names the
 * table that every SQL statement in the BLL Goal class targets. from_number copies a Number's key
 * value, id and ten extra columns into the goal. get_list_status turns an integer flag into the
 * list of statuses that the BLL query and count methods use as a Flag filter.
 */
using System;
using System.Collections.Generic;

namespace Obremex.LuckyDraw.Model
{
    public class Goal
    {
        /// <summary>
        /// This is a writable static field, so changing it redirects every statement built by the
        /// BLL Goal class to another table.
        /// </summary>
        public static string TableName = "Goal";
        public int Id;
        public string LuckyItemNumber;
        public int BatchId;
        public int Index;
        public string ShowNumber;
        public string Col1;
        public string Col2;
        public string Col3;
        public string Col4;
        public string Col5;
        public string Col6;
        public string Col7;
        public string Col8;
        public string Col9;
        public string Col10;

        public int NumberId;
        DateTime time;
        GoalStatus status;

        public Goal()
        {
            // A new Goal has an empty ShowNumber rather than null, so appending to it or writing
            // it into SQL yields text.
            ShowNumber = "";
        }

        public DateTime Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }

        public GoalStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// Does not set LuckyItemNumber, BatchId, Index, Time or Status, so the caller must fill
        /// those in before the goal is saved.
        /// </summary>
        public void from_number(Number number)
        {
            ShowNumber = number.KeyValue;
            NumberId = number.Id;
            Col1 = number.Col1;
            Col2 = number.Col2;
            Col3 = number.Col3;
            Col4 = number.Col4;
            Col5 = number.Col5;
            Col6 = number.Col6;
            Col7 = number.Col7;
            Col8 = number.Col8;
            Col9 = number.Col9;
            Col10 = number.Col10;
        }

        /// <summary>
        /// Flags 0 and 10 give the same list. Any flag not handled by the switch returns an empty
        /// list, which the BLL query treats as no status filter at all.
        /// </summary>
        public static List<GoalStatus> get_list_status(int flag)
        {
            List<GoalStatus> listStatus = new List<GoalStatus>();
            switch (flag)
            {
                case 0:
                    listStatus.Add(GoalStatus.New);
                    listStatus.Add(GoalStatus.Confirm);
                    listStatus.Add(GoalStatus.Append);
                    break;
                case 1:
                    listStatus.Add(GoalStatus.New);
                    break;
                case 2:
                    listStatus.Add(GoalStatus.Confirm);
                    break;
                case 3:
                    listStatus.Add(GoalStatus.Cancel);
                    break;
                case 4:
                    listStatus.Add(GoalStatus.Append);
                    break;
                case 5:
                    listStatus.Add(GoalStatus.Prepare);
                    break;
                case 10:
                    listStatus.Add(GoalStatus.New);
                    listStatus.Add(GoalStatus.Confirm);
                    listStatus.Add(GoalStatus.Append);
                    break;
                case 11:
                    listStatus.Add(GoalStatus.New);
                    listStatus.Add(GoalStatus.Confirm);
                    listStatus.Add(GoalStatus.Cancel);
                    listStatus.Add(GoalStatus.Append);
                    break;
                case 12:
                    listStatus.Add(GoalStatus.Confirm);
                    listStatus.Add(GoalStatus.Cancel);
                    break;
            }

            return listStatus;
        }
    }
}
