/*
 * Writes a default XML file of four role entries into the application data folder when the game
 * starts, and leaves the file alone if it already exists. Start calls CreateXML once, so later
 * runs keep whatever is already saved there.
 */
using System.Xml;
using UnityEngine;

public class API : MonoBehaviour
{
    void Start()
    {
        CreateXML();
    }

    void CreateXML()
    {
        // The file sits directly under Application.dataPath, so its location depends on the
        // platform the game runs on.
        string path = Application.dataPath + "/" + "data2.xml";
        // The document is built and saved only when no file exists at this path; an existing file
        // is never overwritten or checked.
        if (!System.IO.File.Exists(path))
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // The root "objects" holds one child per role, each with its own tag (role1 to role4)
            // rather than a shared tag name.
            System.Xml.XmlElement root = xmlDoc.CreateElement("objects");
            System.Xml.XmlElement node1 = xmlDoc.CreateElement("role1");
            // Each role carries id, name, level, skill and addscore attributes plus a line of
            // description text; the id matches the tag's number.
            node1.SetAttribute("id", "1");
            node1.SetAttribute("name", "发条猿");
            node1.SetAttribute("level", "Lv.1");
            node1.SetAttribute("skill", "没有技能");
            node1.SetAttribute("addscore", "积分加成:10%");
            node1.InnerText = "什么是发条猿？这就是发条猿！";
            System.Xml.XmlElement node2 = xmlDoc.CreateElement("role2");
            node2.SetAttribute("id", "2");
            node2.SetAttribute("name", "猫中猫");
            node2.SetAttribute("level", "Lv.2");
            node2.SetAttribute("skill", "没有技能");
            node2.SetAttribute("addscore", "积分加成:15%");
            node2.InnerText = "里面的小猫才是它的正体。";
            System.Xml.XmlElement node3 = xmlDoc.CreateElement("role3");
            node3.SetAttribute("id", "3");
            node3.SetAttribute("name", "树小姐");
            node3.SetAttribute("level", "Lv.3");
            node3.SetAttribute("skill", "没有技能");
            node3.SetAttribute("addscore", "积分加成:20%");
            node3.InnerText = "树小姐最喜欢的是不是树呢？";
            System.Xml.XmlElement node4 = xmlDoc.CreateElement("role4");
            node4.SetAttribute("id", "4");
            node4.SetAttribute("name", "牛奶牛");
            node4.SetAttribute("level", "Lv.4");
            node4.SetAttribute("skill", "没有技能");
            node4.SetAttribute("addscore", "积分加成:25%");
            node4.InnerText = "不是所有的奶牛都叫牛奶牛。";
            root.AppendChild(node1);
            root.AppendChild(node2);
            root.AppendChild(node3);
            root.AppendChild(node4);
            // The children are attached to the root first, then the root becomes the document
            // element, and Save writes the whole tree to the path.
            xmlDoc.AppendChild(root);
            xmlDoc.Save(path);
        }
    }
}
