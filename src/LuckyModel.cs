/*
 * Defines the XML-backed model pieces of a draw screen: per-group quotas, icon and button image
 * folders with layouts, a scrolling text area, an item title, and a holder for an arbitrary
 * object. Each layout class has a static LoadFromXml that looks up a named child under a parent
 * node and fills in defaults when that child is missing, and a SaveToXml that builds a detached
 * element with that name for the caller to append. Fonts and layouts are delegated to LuckyFont
 * and LuckyLayout, which read and write their own child elements. A round trip only matches if
 * load and save use the same element name. Attribute access goes through the CommonLib Xml
 * helpers, using attribute names from XmlDataNames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using Obremex.CommonLib;
using Obremex.CommonLib.IO;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// Pairs a group name with the number of places it receives. Lists of these are read and
    /// written as a single container element holding one Quota child per entry.
    /// </summary>
    public class LuckyQuota
    {
        private string m_GroupName;

        public string GroupName
        {
            get { return m_GroupName; }
            set { m_GroupName = value; }
        }
        

        /// <summary>
        /// 配额名额
        /// </summary>
        private int m_Count;
        /// <summary>
        /// 配额名额
        /// </summary>
        public int Count
        {
            get { return m_Count; }
            set { m_Count = value; }
        }

        /// <summary>
        /// Copies both fields into a new instance. A string and an int hold no shared mutable
        /// state, so changing the clone never affects the source.
        /// </summary>
        public LuckyQuota Clone()
        {
            LuckyQuota quota = new LuckyQuota();

            quota.GroupName = this.GroupName;
            quota.Count = this.Count;

            return quota;
        }

        /// <summary>
        /// Returns null, not an empty list, when the container element is missing, so callers must
        /// check for null. A container with no Quota children yields an empty list. A missing
        /// attribute gives an empty group name or a count of 0. For example, two Quota children
        /// produce two entries in document order.
        /// </summary>
        public static List<LuckyQuota> LoadFromXml(XmlNode node,
            string name = "Quotas")
        {
            List<LuckyQuota> quotas = new List<LuckyQuota>();

            XmlNode nodeQuotas = node.SelectSingleNode(name);

            if (nodeQuotas == null) return null;

            XmlNodeList nodes = nodeQuotas.SelectNodes("Quota");

            if (nodes == null) return null;

            foreach (XmlNode nodeQuota in nodes)
            {
                var quota = new LuckyQuota();

                quota.GroupName = Obremex.CommonLib.IO.Xml.ReadStringAttributeValue(
                    nodeQuota, Obremex.Lotteries.Const.XmlDataNames.GroupName, "");
                quota.Count = Obremex.CommonLib.IO.Xml.ReadIntAttributeValue(
                    nodeQuota, Obremex.Lotteries.Const.XmlDataNames.Count, 0);

                quotas.Add(quota);
            }

            return quotas;
        }


        /// <summary>
        /// Writes one Quota element per entry in list order, with the same attribute names
        /// LoadFromXml reads. An empty list gives an empty container, which reads back as an empty
        /// list rather than null. The result is not attached to the document.
        /// </summary>
        public static XmlNode SaveToXml(XmlDocument document,
            List<LuckyQuota> quotas,
            string name = "Quotas")
        {
            XmlNode result = document.CreateElement(name);

            foreach (var quota in quotas)
            {
                var nodeQuota = document.CreateElement("Quota");

                Obremex.CommonLib.IO.Xml.WriteStringAttributeValue
                    (document, nodeQuota,
                        Obremex.Lotteries.Const.XmlDataNames.GroupName,
                        quota.GroupName);
                Obremex.CommonLib.IO.Xml.WriteIntAttributeValue
                    (document, nodeQuota,
                        Obremex.Lotteries.Const.XmlDataNames.Count,
                        quota.Count);

                result.AppendChild(nodeQuota);
            }

            return result;
        }
    }

    /// <summary>
    /// Holds the image folder and layout used for a set of icons.
    /// </summary>
    public class LuckyIcons : DragObject
    {
        private string m_FolderName;

        public string FolderName
        {
            get { return m_FolderName; }
            set { m_FolderName = value; }
        }
        private LuckyLayout m_Layout;

        public LuckyLayout Layout
        {
            get { return m_Layout; }
            set { m_Layout = value; }
        }

        /// <summary>
        /// Uses an empty layout and the default image folder when the named child is absent. An
        /// empty or missing FolderName attribute also falls back to the default folder, so an empty
        /// folder name never survives a save and reload.
        /// </summary>
        public static LuckyIcons LoadFromXml(XmlNode nodeParent, string name)
        {
            LuckyIcons icons = new LuckyIcons();
            XmlNode node = nodeParent.SelectSingleNode(name);

            if (node != null)
            {
                icons.Layout = LuckyLayout.LoadFromXml
                    (node, Obremex.Lotteries.Const.XmlDataNames.Layout);
                icons.FolderName = Obremex.CommonLib.IO.Xml.ReadStringAttributeValue(node,
                    Obremex.Lotteries.Const.XmlDataNames.FolderName, "");
                if (string.IsNullOrEmpty(icons.FolderName))
                {
                    icons.FolderName = Obremex.Lotteries.Const.XmlDataNames.DefaultImageFolderName;
                }
            }
            else
            {
                icons.Layout = new LuckyLayout();
                icons.FolderName = Obremex.Lotteries.Const.XmlDataNames.DefaultImageFolderName;
            }


            return icons;
        }

        /// <summary>
        /// Writes FolderName as an attribute. Layout becomes a child element only when it is set.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode result = document.CreateElement(name);

            Obremex.CommonLib.IO.Xml.WriteStringAttributeValue(document, result,
                Obremex.Lotteries.Const.XmlDataNames.FolderName,
                this.FolderName);

            if (this.Layout != null)
            {
                XmlNode node = this.Layout.SaveToXml(document,
                    Obremex.Lotteries.Const.XmlDataNames.Layout);
                result.AppendChild(node);
            }

            return result;
        }
    }

    public class LuckyScrollArea : DragObject
    {
        private LuckyFont m_Font;

        /// <summary>
        /// Presets Layout so an area built in code already has one. Font is left unset here.
        /// </summary>
        public LuckyScrollArea()
        {
            Layout = new LuckyLayout();
        }

        public LuckyFont Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        private LuckyLayout m_Layout;

        public LuckyLayout Layout
        {
            get { return m_Layout; }
            set { m_Layout = value; }
        }

        /// <summary>
        /// When the child exists, both font and layout come from their own loaders. Otherwise a
        /// yellow, regular, size-24 font in the default family is created, and the layout from the
        /// constructor is kept.
        /// </summary>
        public static LuckyScrollArea LoadFromXml(XmlNode parentNode, string name)
        {
            LuckyScrollArea area = new LuckyScrollArea();

            XmlNode node = parentNode.SelectSingleNode(name);

            if (node != null)
            {
                area.Font = LuckyFont.LoadFromXml(node,
                    Obremex.Lotteries.Const.XmlDataNames.Font);
                area.Layout = LuckyLayout.LoadFromXml(node,
                    Obremex.Lotteries.Const.XmlDataNames.Layout);
            }
            else
            {
                area.Font = new LuckyFont()
                {
                    Color = Color.Yellow,
                    Family = Obremex.Lotteries.Const.DefaultFontValue.FontFamily,
                    Size = 24,
                    Style = FontStyle.Regular,
                    Weight = FontStyle.Regular
                };
            }

            return area;
        }

        /// <summary>
        /// Font and Layout are used without null checks, so both must be set before saving.
        /// LoadFromXml sets Font in both branches, and the constructor sets Layout. The font is
        /// written before the layout.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode result = document.CreateElement(name);

            XmlNode fontNode = this.Font.SaveToXml(document,
                Obremex.Lotteries.Const.XmlDataNames.Font);
            result.AppendChild(fontNode);

            XmlNode layoutNode = this.Layout.SaveToXml(document,
                Obremex.Lotteries.Const.XmlDataNames.Layout);
            result.AppendChild(layoutNode);

            return result;
        }
    }

    /// <summary>
    /// 项标题。
    /// </summary>
    public class LuckyItemTitle
    {
        private LuckyFont m_Font;

        public LuckyFont Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        private LuckyLayout m_Layout;

        public LuckyLayout Layout
        {
            get { return m_Layout; }
            set { m_Layout = value; }
        }

        private bool m_IsShowGroupName;
        public bool IsShowGroupName
        {
            get { return m_IsShowGroupName; }
            set { m_IsShowGroupName = value; }
        }
        
        private bool m_IsShowCurCount;
        public bool IsShowCurCount
        {
            get { return m_IsShowCurCount; }
            set { m_IsShowCurCount = value; }
        }

        private bool m_IsShowTotalCount;

        public bool IsShowTotalCount
        {
            get { return m_IsShowTotalCount; }
            set { m_IsShowTotalCount = value; }
        }

        /// <summary>
        /// When the child exists, each show flag is false unless its attribute says otherwise. When
        /// it is absent, total and current counts are shown and the group name is hidden. Font is
        /// left null in that case.
        /// </summary>
        public static LuckyItemTitle LoadFromXml(XmlNode node, string name)
        {
            LuckyItemTitle title = new LuckyItemTitle();

            XmlNode title_node = node.SelectSingleNode(name);

            if (title_node != null)
            {
                title.Font = LuckyFont.LoadFromXml(title_node,
                    Obremex.Lotteries.Const.XmlDataNames.Font);
                title.Layout = LuckyLayout.LoadFromXml(title_node,
                    Obremex.Lotteries.Const.XmlDataNames.Layout);

                title.IsShowTotalCount = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(title_node,
                    Obremex.Lotteries.Const.XmlDataNames.IsShowTotalCount, false);

                // The current-count flag is stored under the IsShowCurSelectedCount attribute
                // name, and SaveToXml writes it under that same name.
                title.IsShowCurCount = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(title_node,
                    Obremex.Lotteries.Const.XmlDataNames.IsShowCurSelectedCount, false);

                title.IsShowGroupName = Obremex.CommonLib.IO.Xml.ReadBoolAttributeValue(title_node,
                    Obremex.Lotteries.Const.XmlDataNames.IsShowGroupName, false);
            }
            else
            {
                title.Layout = new LuckyLayout();

                title.IsShowTotalCount = true;
                title.IsShowCurCount = true;
                title.IsShowGroupName = false;
            }            

            return title;
        }

        /// <summary>
        /// Font and Layout are written only when set. The three flags are always written, so a
        /// saved title reloads with its own flags instead of the absent-node defaults (total and
        /// current shown).
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode result = document.CreateElement(name);

            if (this.Font != null)
            {
                XmlNode node = this.Font.SaveToXml(document,
                    Obremex.Lotteries.Const.XmlDataNames.Font);
                result.AppendChild(node);
            }

            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, result,
                Obremex.Lotteries.Const.XmlDataNames.IsShowTotalCount,
                this.IsShowTotalCount);

            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, result,
                Obremex.Lotteries.Const.XmlDataNames.IsShowCurSelectedCount,
                this.IsShowCurCount);

            Obremex.CommonLib.IO.Xml.WriteBoolAttributeValue(document, result,
                Obremex.Lotteries.Const.XmlDataNames.IsShowGroupName,
                this.IsShowGroupName);

            if (this.Layout != null)
            {
                XmlNode node = this.Layout.SaveToXml(document, 
                    Obremex.Lotteries.Const.XmlDataNames.Layout);
                result.AppendChild(node);
            }

            return result;
        }
    }

    /// <summary>
    /// 可点击的按钮。
    /// </summary>
    public class LuckyButton : DragObject
    {
        private string m_FolderName;

        public string FolderName
        {
            get { return m_FolderName; }
            set { m_FolderName = value; }
        }

        private LuckyLayout m_Layout;

        public LuckyLayout Layout
        {
            get { return m_Layout; }
            set { m_Layout = value; }
        }

        /// <summary>
        /// Follows the same rules as LuckyIcons.LoadFromXml: default layout and folder when the
        /// child is missing, and the default folder when the attribute is empty.
        /// </summary>
        public static LuckyButton LoadFromXml(XmlNode nodeParent, string name)
        {
            LuckyButton button = new LuckyButton();

            XmlNode node = nodeParent.SelectSingleNode(name);

            if (node != null)
            {
                button.Layout = LuckyLayout.LoadFromXml(node, 
                    Obremex.Lotteries.Const.XmlDataNames.Layout);
                button.FolderName = Obremex.CommonLib.IO.Xml.ReadStringAttributeValue(node,
                   Obremex.Lotteries.Const.XmlDataNames.FolderName, "");
                if (string.IsNullOrEmpty(button.FolderName))
                {
                    button.FolderName = Obremex.Lotteries.Const.XmlDataNames.DefaultImageFolderName;
                }
            }
            else
            {
                button.Layout = new LuckyLayout();
                button.FolderName = Obremex.Lotteries.Const.XmlDataNames.DefaultImageFolderName;
            }
            return button;
        }

        /// <summary>
        /// Always writes the folder attribute. Adds the layout child only when Layout is set,
        /// matching what LoadFromXml reads back.
        /// </summary>
        public XmlNode SaveToXml(XmlDocument document, string name)
        {
            XmlNode result = document.CreateElement(name);

            Obremex.CommonLib.IO.Xml.WriteStringAttributeValue(document, result,
                Obremex.Lotteries.Const.XmlDataNames.FolderName,
                this.FolderName);

            if (this.Layout != null)
            {
                XmlNode node = this.Layout.SaveToXml(document,
                    Obremex.Lotteries.Const.XmlDataNames.Layout);
                result.AppendChild(node);
            }

            return result;
        }
    }

    /// <summary>
    /// Wraps one untyped reference, null until assigned. Readers must cast entity to the type they
    /// expect.
    /// </summary>
    public class EntityHolder
    {
        private object m_entity = null;

        public object entity
        {
            get { return m_entity; }
            set { m_entity = value; }
        }
    }
}
