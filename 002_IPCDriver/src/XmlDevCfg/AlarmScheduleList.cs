/*
 * Holds an enable flag and a list of schedule entries of four integers each. The list is
 * serialized as a schedulelist element with each entry written as a schedule child.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IPCDriver.XmlDevCfg
{
    public class AlarmScheduleList
    {
        /// <summary>
        /// Pre-fills exactly seven all-zero entries, so a new list always has seven schedules.
        /// XmlRecord clears them before parsing, so parsed entries replace these seven instead of
        /// following them.
        /// </summary>
        public AlarmScheduleList()
        {
            _scheduleList.Add(new AlarmSchedule());
            _scheduleList.Add(new AlarmSchedule());
            _scheduleList.Add(new AlarmSchedule());
            _scheduleList.Add(new AlarmSchedule());
            _scheduleList.Add(new AlarmSchedule());
            _scheduleList.Add(new AlarmSchedule());
            _scheduleList.Add(new AlarmSchedule());

        }

        private int _enable;
        private List<AlarmSchedule> _scheduleList=new List<AlarmSchedule>();

        public int enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        /// <summary>
        /// Each list item is written as a schedule element nested inside schedulelist.
        /// </summary>
        [XmlArrayItem("schedule")]
        public List<AlarmSchedule> schedulelist
        {
            get { return _scheduleList; }
            set { _scheduleList = value; }
        }
    }

    public class AlarmSchedule
    {
        private int _value1;
        private int _value2;
        private int _value3;
        private int _value4;

        public int value1
        {
            get { return _value1; }
            set { _value1 = value; }
        }

        public int value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }

        public int value3
        {
            get { return _value3; }
            set { _value3 = value; }
        }

        public int value4
        {
            get { return _value4; }
            set { _value4 = value; }
        }
    }
}
