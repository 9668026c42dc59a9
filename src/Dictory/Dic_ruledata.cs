/*
 * Stores rules per gateway name, each gateway having one RuleRoot whose four lists are parallel:
 * position i in rule, rule_para, rule_dev and rule_dev_new all belong to the same rule. Every
 * method here that changes a RuleRoot touches all four lists at the same index, which keeps their
 * lengths equal. Rules are found by their text with SelectPara and then edited or removed by
 * position.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApp2.Dictory
{
    /// <summary>
    /// Pairs a rule's text (info) with its configuration text (outer).
    /// </summary>
    public class ruleinfo
    {
        /// <summary>
        /// 关联规则信息
        /// </summary>
        public string info { get; set; }
        /// <summary>
        /// 关联规则的组态信息
        /// </summary>
        public string outer { get; set; }
    }
    public class Dic_ruledata
    {
        public Dictionary<string, RuleRoot> dic_ruledata = new Dictionary<string, RuleRoot>();

        /// <summary>
        /// Creates the gateway's RuleRoot on first use, then appends to all four lists so the new
        /// rule gets the same index in each; duplicate rule text is not rejected, and SelectPara
        /// then finds only the first copy.
        /// </summary>
        public void AddParaRule(string gateway, string rule, rulepara _rulepara, List<int> rule_dev, List<string> rule_dev_new)
        {
            if (!dic_ruledata.ContainsKey(gateway))
            {                
                RuleRoot section = new RuleRoot();
                dic_ruledata.Add(gateway, section);
            }
            dic_ruledata[gateway].rule.Add(rule);
            dic_ruledata[gateway].rule_para.Add(_rulepara);
            dic_ruledata[gateway].rule_dev.Add(rule_dev);
            dic_ruledata[gateway].rule_dev_new.Add(rule_dev_new);
        }

        /// <summary>
        /// Ensures a gateway has an empty RuleRoot without touching one that already exists.
        /// </summary>
        public void RuleInit(string gateway)
        {
            if (!dic_ruledata.ContainsKey(gateway))
            {
                RuleRoot section = new RuleRoot();
                dic_ruledata.Add(gateway, section);
            }
           
        }

        public void ChangeParaRule(string gateway, string oldrule, string rule, rulepara _rulepara, List<int> rule_dev, List<string> rule_dev_new)
        {
            // oldrule must exist: SelectPara returns -1 otherwise, and the first list assignment
            // throws ArgumentOutOfRangeException before any list is changed.
            int i = SelectPara(gateway, oldrule);
            dic_ruledata[gateway].rule[i] = rule;
            dic_ruledata[gateway].rule_para[i] = _rulepara;
            dic_ruledata[gateway].rule_dev[i] = rule_dev;
            dic_ruledata[gateway].rule_dev_new[i] = rule_dev_new;
        }

        public void DeleteParaRule(string gateway, int index)
        {
            // index must be valid in all four lists; an out-of-range index throws on the first
            // RemoveAt, leaving the lists unchanged.
            dic_ruledata[gateway].rule.RemoveAt(index);
            dic_ruledata[gateway].rule_para.RemoveAt(index);
            dic_ruledata[gateway].rule_dev.RemoveAt(index);
            dic_ruledata[gateway].rule_dev_new.RemoveAt(index);
        }

        public int SelectPara(string gateway, string rule)
        {
            // Returns the position of the first exactly matching rule text, or -1 if none; the
            // gateway must already exist in dic_ruledata.
            return dic_ruledata[gateway].rule.IndexOf(rule);
        }
    }
}
