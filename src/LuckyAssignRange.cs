/*
 * Holds one prize item's assignment settings (item name, three flags and a list of names) and
 * converts them to and from an XML element. LoadFromXml reads the LuckyItemName,
 * OnlyRollInSelection, GoalAfterRemove and IsByOrder attributes plus the child Name elements.
 * SaveToXml writes the same shape, so a saved node loads back into equal settings. Clone copies
 * every field into a new instance that has its own name list.
 */
using System.Collections.Generic;
using System.Xml;
using Obremex.CommonLib.IO;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw
{
    public class LuckyAssignRange
    {
        private string m_sLuckyItemName = null;
        public string LuckyItemName
        {
            get { return m_sLuckyItemName; }
            set { m_sLuckyItemName = value; }
        }
        private bool m_bIsByOrder = false;
        public bool IsByOrder
        {
            get { return m_bIsByOrder; }
            set { m_bIsByOrder = value; }
        }
        private bool m_bIsOnlyRollInSelection = false;
        public bool IsOnlyRollInSelection
        {
            get { return m_bIsOnlyRollInSelection; }
            set { m_bIsOnlyRollInSelection = value; }
        }
        private bool m_bIsGoalAfterRemove = false;
        public bool IsGoalAfterRemove
        {
            get { return m_bIsGoalAfterRemove; }
            set { m_bIsGoalAfterRemove = value; }
        }
        List<string> m_lsLuckyNames = null;
        public List<string> LuckyNames
        {
            get { return m_lsLuckyNames; }
            set { m_lsLuckyNames = value; }
        }

        public LuckyAssignRange()
        {
            // Starts with an empty list so LoadFromXml and Clone can add names without a null
            // check.
            LuckyNames = new List<string>();
        }

        public LuckyAssignRange Clone()
        {
            LuckyAssignRange lar = new LuckyAssignRange();
            lar.IsByOrder = IsByOrder;
            // Copies the names into the new instance's own list, so adding to or removing from one
            // list later leaves the other unchanged.
            lar.LuckyNames.AddRange(LuckyNames);
            lar.IsGoalAfterRemove = IsGoalAfterRemove;
            lar.IsOnlyRollInSelection = IsOnlyRollInSelection;
            lar.LuckyItemName = LuckyItemName;
            return lar;
        }

        #region 转换方法
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static LuckyAssignRange LoadFromXml(XmlNode node)
        {
            LuckyAssignRange lar = new LuckyAssignRange();
            // Each missing attribute leaves its default: a null item name and false flags.
            XmlAttribute attributeItemName = node.Attributes["LuckyItemName"];
            if (attributeItemName != null)
            {
                lar.LuckyItemName = attributeItemName.Value;
            }
            XmlAttribute attOnlyRollInSelection = node.Attributes["OnlyRollInSelection"];
            if (attOnlyRollInSelection != null)
            {
                // Only the exact text "1" gives true, so "true" or "yes" read as false; this
                // matches the "1"/"0" that SaveToXml writes.
                lar.IsOnlyRollInSelection = (attOnlyRollInSelection.Value == "1");
            }
            XmlAttribute attGoalAfterRemove = node.Attributes["GoalAfterRemove"];
            if (attGoalAfterRemove != null)
            {
                lar.IsGoalAfterRemove = (attGoalAfterRemove.Value == "1");
            }
            // Read through the integer helper with a default argument of 0; only a result of 1
            // sets the flag.
            lar.IsByOrder = (Xml.ReadIntAttributeValue(node, "IsByOrder", 0) == 1);
            // SelectNodes("Name") matches only direct child elements named Name, and a child with
            // no Name attribute is skipped.
            XmlNodeList list = node.SelectNodes("Name");
            foreach (XmlNode nodeItem in list)
            {
                XmlAttribute attributeName = nodeItem.Attributes["Name"];
                if (attributeName != null)
                {
                    lar.LuckyNames.Add(attributeName.Value);
                }
            }
            return lar;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            // The caller chooses the element name, and LoadFromXml ignores the node's own name, so
            // any name round-trips.
            XmlNode nodeSchema = document.CreateElement(name);
            XmlAttribute attributeItemName = document.CreateAttribute("LuckyItemName");
            attributeItemName.Value = LuckyItemName;
            nodeSchema.Attributes.Append(attributeItemName);

            XmlAttribute attOnlyRollInSelection = document.CreateAttribute("OnlyRollInSelection");
            // Flags are written as "1" or "0" to match the equality test in LoadFromXml.
            attOnlyRollInSelection.Value = (IsOnlyRollInSelection ? "1" : "0");
            nodeSchema.Attributes.Append(attOnlyRollInSelection);

            XmlAttribute attGoalAfterRemove = document.CreateAttribute("GoalAfterRemove");
            attGoalAfterRemove.Value = (IsGoalAfterRemove ? "1" : "0");
            nodeSchema.Attributes.Append(attGoalAfterRemove);

            // Written with the integer helper so LoadFromXml can read it back with
            // ReadIntAttributeValue.
            Xml.WriteIntAttributeValue(document, nodeSchema, "IsByOrder", (IsByOrder ? 1 : 0));
            if (LuckyNames != null)
            {
                foreach (string sname in LuckyNames)
                {
                    // Writes one Name child per entry in list order, so reloading keeps the order
                    // and any duplicates.
                    XmlNode nodePri = document.CreateElement("Name");
                    XmlAttribute attributePriName = document.CreateAttribute("Name");
                    attributePriName.Value = sname;
                    nodePri.Attributes.Append(attributePriName);
                    nodeSchema.AppendChild(nodePri);
                }
            }
            return nodeSchema;
        }


        #endregion

    }
}
