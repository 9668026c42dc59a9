/*
 * Describes automation rules: ruleSingle bundles one rule's text, output code, parameters and
 * device lists, and RuleRoot stores many rules as parallel lists where index i of each list
 * describes the same rule.
 */
using System.Collections.Generic;

namespace WindowsFormsApp2.Dictory
{
    public class RuleData
    {
    }

    //单条规则的组成
    public class ruleSingle
    {
        public string rule;
        public string rule_out;//输出代码pro
        /// <summary>
        /// Each new ruleSingle gets its own parameter object and device lists, so they are never
        /// null.
        /// </summary>
        public rulepara rule_para = new rulepara();
        public List<int> rule_dev = new List<int>();
        public List<string> rule_dev_new = new List<string>();
    }

    public class rulepara
    {
        public bool en=false;
        public int tid=0;
        public int ch=0;
        public int period=0;
        /// <summary>
        /// A new rulepara starts disabled, with zero tid, ch and period, type "NORMAL" and the
        /// default codepro text below.
        /// </summary>
        public string type= "NORMAL";
        public string mth="";
        public string para="";
        public string codepro="currentValue; settingValue;";
    }

    
    public class RuleRoot
    {
        
        public HeadInfo headInfo = new HeadInfo();
        /// <summary>
        /// These four lists must stay the same length; Dic_ruledata adds, changes and removes at
        /// the same index in all of them.
        /// </summary>
        public List<string> rule = new List<string>();
        public List<rulepara> rule_para = new List<rulepara>();
        public List<List<int>> rule_dev = new List<List<int>>();
        public List<List<string>> rule_dev_new = new List<List<string>>();
    }
  

}
