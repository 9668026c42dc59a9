/*
 * Keeps a table of test points keyed by node ID from 0 upward, each holding a name, a float value,
 * device and group IDs, a timestamp and a flag. init rebuilds the table with a given number of
 * empty entries and AddTotal extends it; changeValue only updates entries that already exist, so
 * the table must be sized first. maxTestpoint records the highest node ID updated so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApp2.Dictory
{
    public class testpoint
    {
        public int nodeID = 0;
        public string nodeName = "";
        public float nodeVal = 0;
        public int nodeDevID = 0;
        public int nodeGroupID = 0;
        public DateTime time;
        public bool sign = false;
    }

    public class TestPoint_list
    {        
        public Dictionary<int, testpoint> _message = new Dictionary<int, testpoint>();

        /// <summary>
        /// init does not reset this, so after a rebuild it still holds the highest ID updated since
        /// the object was created.
        /// </summary>
        public int maxTestpoint = 0;
        public void init(int row)
        {
            // Clearing first lets init both shrink and grow the table; every entry is replaced
            // with a fresh default one.
            _message.Clear();
            for (int i=0;i< row;i++)
            {
                testpoint testpoint = new testpoint();
                testpoint.nodeID = i;
                _message.Add(i, testpoint);
            }
        }

        public void changeValue(int nodeID, string nodeName, float nodeVal, int nodeDevID, int nodeGroupID, DateTime time,bool sign)
        {   
            // nodeID must already be a key, otherwise the dictionary indexer throws
            // KeyNotFoundException; call init or AddTotal first.
            _message[nodeID].sign = sign;
            _message[nodeID].nodeName = nodeName;
            _message[nodeID].nodeVal = nodeVal;
            _message[nodeID].nodeDevID = nodeDevID;
            _message[nodeID].nodeGroupID = nodeGroupID;            
            _message[nodeID].time = time;                    
            if (nodeID > maxTestpoint)
                maxTestpoint = nodeID;
        }

        public void AddTotal(int num)
        {
            // Only grows the table, never shrinks it; with 10 entries, AddTotal(15) adds IDs 10 to
            // 14, and AddTotal(8) does nothing. It relies on the keys being exactly 0 to Count-1,
            // as init creates them.
            if (num > _message.Count)
            {
                for (int i = _message.Count; i < num; i++)
                {
                    testpoint testpoint = new testpoint();
                    testpoint.nodeID = i;
                    _message.Add(i, testpoint);
                }
            }
        }        
    }

}
