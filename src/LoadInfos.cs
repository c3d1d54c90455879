/*
 * Keeps the game's saved state in an XML file under the persistent data path, seeding it from the
 * bundled Roleinfo resource the first time, and answers queries about it. Awake publishes the
 * instance through _instance, makes sure the file exists, then fills rolelist, uurolelist and
 * romlist, so the file copy has to come first. Every getter opens and parses the whole file again,
 * scans the children of the root objects element for a matching id or flag, and parses one
 * attribute. Each result is also stored in a public field, so a by-id lookup with no match returns
 * whatever that field last held. LoadXml pushes one entry's attributes into the NGUI labels.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using UnityEngine.UI;

public class LoadInfos : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; other scripts reach the loader through this field, so it must be set before
    /// any of them call in.
    /// </summary>
    public static LoadInfos _instance;

    /// <summary>
    /// Ids of entries before id 28 whose isclock is "True", written from index 0 by
    /// getXmlopenroles. The array must be sized in the inspector to hold them all, and slots past
    /// the count left in tempi keep old values.
    /// </summary>
    public int[] rolelist;

    /// <summary>
    /// Same for entries whose isclock is "False", with the count left in tempint10.
    /// </summary>
    public int[] uurolelist;

    /// <summary>
    /// Zero-based room indexes (id minus 29) of open rooms, filled by getXmlopenroms with the count
    /// left in tempr.
    /// </summary>
    public int[] romlist;

    public UILabel Name;

    public UILabel Level;

    public UILabel Skill;

    public UILabel Addscore;

    public UILabel eggp;

    public UILabel fristeggp;

    public UILabel Roleup;

    public UILabel showss;

    public UILabel CorR;

    public UILabel price;

    public GameObject addscoreicon;

    /// <summary>
    /// Bundled default save, used only while copyfile writes it out.
    /// </summary>
    TextAsset text;

    /// <summary>
    /// Each temp field holds the last result of its getter; getXmlisclock, getXmlromisclock,
    /// getlastromisclock and getXmlisfirst all share tempbool.
    /// </summary>
    public bool tempbool;

    public bool tempbool1;

    public bool tempbool2;

    public bool tempbool3;

    public bool tempbool4;

    public bool tempbool5;

    public bool tempbool6;

    public bool tempbool7;

    public bool tempbool8;

    public bool tempbool9;

    public bool tempbool10;

    public bool tempbool11;

    /// <summary>
    /// Written only when getXmladdscore finds its id, so otherwise it keeps the previous result.
    /// </summary>
    public int tempint;

    public int tempint1;

    public int tempint2;

    public int tempint3;

    public int tempint4;

    public int tempint5;

    public int tempint6;

    public int tempint7;

    public int tempint8;

    public int tempint9;

    public int tempint10;

    public int tempint11;

    public int tempint12;

    public int tempint13;

    public int tempi;

    public int tempr;

    public int tempi1;

    /// <summary>
    /// Last name found by getXmlrolename; left as is when no id matches.
    /// </summary>
    public string rolename;

    // Use this for initialization
    void Awake()
    {
        _instance = this;
        // Must run before the three fills below, which all load the persisted file;
        // XmlDocument.Load throws when that file is missing.
        copyfile();
        getXmlopenroles();
        getXmlunopenroles();
        getXmlopenroms();
    }


    /// <summary>
    /// Copies the bundled Roleinfo text asset to the persistent file only when that file is absent,
    /// so saved progress is never overwritten. Once the file is deleted, as Loading's delete button
    /// does, the next Awake restores the defaults. If the resource is missing, text stays null and
    /// reading text.text throws.
    /// </summary>
    void copyfile()
    {
        if (File.Exists(Application.persistentDataPath + "//Roleinfo.xml"))
        {
            return;
        }
        text = (TextAsset)Resources.Load("Roleinfo");
        // CreateFile takes its create branch here, because the file was just found to be absent.
        CreateFile(Application.persistentDataPath, "Roleinfo.xml", text.text);
        print(Application.persistentDataPath);
    }

    //加载 XML
    public void LoadXml(string name)
    {
        //生成对象
        XmlDocument xmlDoc = new XmlDocument();
        // Clearing the resolver stops the parser from fetching external DTDs or entities named in
        // the file; every loader in this class does the same.
        xmlDoc.XmlResolver = null;
        //加载指定的xml文件
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");
        //找到节点，返回列表
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;
        //遍历列表节点
        foreach (XmlElement item in list)
        {
            // The loop has no break, so if several elements share the id, each one rewrites the
            // labels and the last one wins; with no match nothing changes.
            if (item.GetAttribute("id") == name)
            {
                // An exact string test: only "True", as bool.ToString writes it, picks the upgrade
                // and gold-coin texts. Any other value, including a missing attribute, gives the
                // unlock and yuan texts.
                if (item.GetAttribute("isclock") == "True")
                {
                    Roleup.text = "升级";
                    CorR.text = "金币";
                }
                else
                {
                    Roleup.text = "解锁";
                    CorR.text = "元";
                }
                // The pet-egg entry is matched by its name attribute, not its id. Its branch
                // replaces the button and currency texts set just above with buy and gold coins.
                if (item.GetAttribute("name") == "宠物蛋")
                {
                    // getXmlfirstegg loads and parses the file a second time to read the firstegg
                    // flag of id 41.
                    if (getXmlfirstegg() == true)
                    {
                        addscoreicon.transform.Find("Label3").gameObject.SetActive(false);
                        addscoreicon.transform.Find("Label6").gameObject.SetActive(false);
                        addscoreicon.transform.Find("Label").gameObject.SetActive(true);
                        addscoreicon.GetComponent<TweenScale>().enabled = true;
                    }
                    else
                    {
                        addscoreicon.transform.Find("Label3").gameObject.SetActive(false);
                        addscoreicon.transform.Find("Label6").gameObject.SetActive(true);
                        addscoreicon.transform.Find("Label").gameObject.SetActive(false);
                        addscoreicon.GetComponent<TweenScale>().enabled = false;
                        // Disabling the tween leaves the icon at whatever scale it had reached, so
                        // the scale is set back to 1 by hand; the non-egg branch below does the
                        // same.
                        addscoreicon.transform.localScale = new Vector3(1, 1, 1);
                    }
                    // The egg price is fixed in code rather than read from the file; every other
                    // entry gets 1000.
                    price.text = "3000";
                    Roleup.text = "购买";
                    CorR.text = "金币";
                }
                else
                {
                    addscoreicon.transform.Find("Label3").gameObject.SetActive(true);
                    addscoreicon.transform.Find("Label6").gameObject.SetActive(false);
                    addscoreicon.transform.Find("Label").gameObject.SetActive(false);
                    addscoreicon.GetComponent<TweenScale>().enabled = false;
                    addscoreicon.transform.localScale = new Vector3(1, 1, 1);
                    price.text = "1000";
                }
                // An attribute missing from the element reads as an empty string, so its label is
                // blanked and nothing throws.
                Name.text = item.GetAttribute("name");
                Level.text = item.GetAttribute("level");
                Skill.text = item.GetAttribute("skill");
                Addscore.text = item.GetAttribute("addscore");
                // The show attribute is followed directly by the element's text content, with no
                // separator.
                showss.text = item.GetAttribute("show") + item.InnerText;
            }
        }
    }

    //获取 XML
    public bool getXmlisclock(string name)
    {
        // The by-id getters share this pattern: reload the file, take the first child of objects
        // whose id equals name, parse one attribute and stop. bool.Parse accepts True or False in
        // any case and throws FormatException for an absent attribute, which reads as an empty
        // string. A non-element child of objects, such as an XML comment, makes the XmlElement
        // cast throw. If no id matches, the previous tempbool is returned.
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempbool = bool.Parse(item.GetAttribute("isclock"));
                break;
            }
        }
        return tempbool;
    }

    /// <summary>
    /// Same lookup, reading the room flag romisclock instead of isclock.
    /// </summary>
    public bool getXmlromisclock(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempbool = bool.Parse(item.GetAttribute("romisclock"));
                break;
            }
        }
        return tempbool;
    }

    /// <summary>
    /// Walks the room entries (id above 28) in file order until it reaches name. It returns false
    /// if any earlier room is locked, and true if all earlier rooms are open, as for the first room,
    /// which has none. int.Parse of every id means an element without an id throws.
    /// </summary>
    public bool getlastromisclock(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        tempbool = true;
        foreach (XmlElement item in list)
        {
            if (int.Parse(item.GetAttribute("id")) > 28)
            {
                if (item.GetAttribute("id") == name)
                {
                    break;
                }
                if (bool.Parse(item.GetAttribute("romisclock")))
                {
                    tempbool = bool.Parse(item.GetAttribute("romisclock"));
                }
                else
                {
                    tempbool = bool.Parse(item.GetAttribute("romisclock"));
                    break;
                }
            }
        }
        return tempbool;
    }

    /// <summary>
    /// Same lookup for the isfirst flag, into the shared tempbool.
    /// </summary>
    public bool getXmlisfirst(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempbool = bool.Parse(item.GetAttribute("isfirst"));
                break;
            }
        }
        return tempbool;
    }

    /// <summary>
    /// int.Parse throws FormatException on an absent or non-numeric attribute and OverflowException
    /// outside the int range; the same holds for every int getter here.
    /// </summary>
    public int getXmladdscore(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempint = int.Parse(item.GetAttribute("addscore"));
                break;
            }
        }
        return tempint;
    }

    /// <summary>
    /// Counts elements anywhere in the file whose romisclock is exactly "True". Entries without the
    /// attribute, or with another casing such as "true", are not counted, though bool.Parse in
    /// getXmlromisclock would accept that casing. With rooms 29 and 30 "True" and the rest "False",
    /// the result is 2.
    /// </summary>
    public int getXmlopenromnum()
    {
        tempint1 = 0;
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("romisclock") == "True")
            {
                tempint1++;
            }
        }
        return tempint1;
    }

    /// <summary>
    /// Same by-id lookup for coin, into tempint2.
    /// </summary>
    public int getXmlcoin(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempint2 = int.Parse(item.GetAttribute("coin"));
                break;
            }
        }
        return tempint2;
    }

    /// <summary>
    /// Same by-id lookup for exp, into tempint3.
    /// </summary>
    public int getXmlexp(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempint3 = int.Parse(item.GetAttribute("exp"));
                break;
            }
        }
        return tempint3;
    }

    /// <summary>
    /// Returns openexp of the first element in file order whose romisclock is exactly "False";
    /// elements without that flag are passed over. If no element has "False", the earlier tempint4
    /// comes back, which is zero before any match.
    /// </summary>
    public int getXmlopenexp()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("romisclock") == "False")
            {
                tempint4 = int.Parse(item.GetAttribute("openexp"));
                break;
            }
        }
        return tempint4;
    }

    /// <summary>
    /// This getter and the other fixed-id ones below read the element with id 41, which holds
    /// single game-wide values rather than a role or room; they stop at the first such element.
    /// </summary>
    public int getXmlusecoin()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempint6 = int.Parse(item.GetAttribute("usecoin"));
                break;
            }
        }
        return tempint6;
    }

    public int getXmluseeggcoin()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempint12 = int.Parse(item.GetAttribute("useeggcoin"));
                break;
            }
        }
        return tempint12;
    }

    public int getXmleggp()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempint13 = int.Parse(item.GetAttribute("eggp"));
                break;
            }
        }
        return tempint13;
    }

    public int getXmlroler()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempint7 = int.Parse(item.GetAttribute("rolers"));
                break;
            }
        }
        return tempint7;
    }

    /// <summary>
    /// Refills rolelist from index 0 with ids of entries whose isclock is exactly "True". It stops
    /// at the first element with id 28, which is itself left out, so role entries must come before
    /// it in the file; without a 28 element the whole file is scanned.
    /// </summary>
    public void getXmlopenroles()
    {
        tempi = 0;
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)//迭代列表节点
        {
            if (item.GetAttribute("id") != "28")
            {
                if (item.GetAttribute("isclock") == "True")
                {
                    // An id that does not parse throws. More matches than rolelist can hold throw
                    // IndexOutOfRangeException, and slots from tempi on keep their earlier values,
                    // so readers should use tempi as the length.
                    rolelist[tempi] = int.Parse(item.GetAttribute("id"));
                    tempi++;
                }
            }
            else
            {
                break;
            }

        }
    }

    /// <summary>
    /// Fills romlist with id minus 29 for every open room, so open rooms 29, 30 and 32 give 0, 1
    /// and 3.
    /// </summary>
    public void getXmlopenroms()
    {
        tempr = 0;
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)//迭代列表节点
        {
            // Unlike the role fills, this compares ids as numbers, so every element up to the stop
            // needs a numeric id.
            if (int.Parse(item.GetAttribute("id")) > 28 && item.GetAttribute("romisclock") == "True")
            {
                romlist[tempr] = int.Parse(item.GetAttribute("id")) - 29;
                tempr++;
            }
            // The test comes after the add, so the first element with an id above 39 is still
            // checked for romisclock before the loop ends.
            if (int.Parse(item.GetAttribute("id")) > 39)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Mirror of getXmlopenroles for entries whose isclock is exactly "False", into uurolelist with
    /// the count left in tempint10; an entry lacking isclock lands in neither list.
    /// </summary>
    public void getXmlunopenroles()
    {
        tempint10 = 0;
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)//迭代列表节点
        {
            if (item.GetAttribute("id") != "28")
            {
                if (item.GetAttribute("isclock") == "False")
                {
                    uurolelist[tempint10] = int.Parse(item.GetAttribute("id"));
                    tempint10++;
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Gives the same count that getXmlopenroles leaves in tempi, without writing rolelist.
    /// </summary>
    public int getXmlopenrolesnum()
    {
        tempi1 = 0;
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)//迭代列表节点
        {
            if (item.GetAttribute("id") != "28")
            {
                if (item.GetAttribute("isclock") == "True")
                {
                    tempi1++;
                }
            }
            else
            {
                break;
            }
        }
        return tempi1;
    }

    /// <summary>
    /// Likewise gives the count that getXmlunopenroles leaves in tempint10.
    /// </summary>
    public int getXmlunopenrolesnum()
    {
        tempint11 = 0;
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)//迭代列表节点
        {
            if (item.GetAttribute("id") != "28")
            {
                if (item.GetAttribute("isclock") == "False")
                {
                    tempint11++;
                }
            }
            else
            {
                break;

            }
        }
        return tempint11;
    }

    /// <summary>
    /// Same by-id lookup for level, parsed as an int into tempint5; LoadXml shows the same
    /// attribute as raw text.
    /// </summary>
    public int getXmllevel(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempint5 = int.Parse(item.GetAttribute("level"));
                break;
            }
        }
        return tempint5;
    }

    public int getXmlsystemtime()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempint8 = int.Parse(item.GetAttribute("systemtime"));
                break;
            }
        }
        return tempint8;
    }

    public int getXmlonlinetime()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempint9 = int.Parse(item.GetAttribute("onlinetime"));
                break;
            }
        }
        return tempint9;
    }

    /// <summary>
    /// Per-id flags, isget here and geted below, each have their own field, so the two never
    /// overwrite each other.
    /// </summary>
    public bool getXmltaskisget(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempbool1 = bool.Parse(item.GetAttribute("isget"));
                break;
            }
        }
        return tempbool1;
    }

    public bool getXmltaskgeted(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                tempbool2 = bool.Parse(item.GetAttribute("geted"));
                break;
            }
        }
        return tempbool2;
    }

    public bool getXmlissoundopen()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool3 = bool.Parse(item.GetAttribute("issoundopen"));
                break;
            }
        }
        return tempbool3;
    }

    public bool getXmlisfirstopen()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool4 = bool.Parse(item.GetAttribute("firstopen"));
                break;
            }
        }
        return tempbool4;
    }

    public bool getXmlisfirstsign()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool5 = bool.Parse(item.GetAttribute("isfirstsign"));
                break;
            }
        }
        return tempbool5;
    }

    public bool getXmlistask()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool6 = bool.Parse(item.GetAttribute("task"));
                break;
            }
        }
        return tempbool6;
    }

    public bool getXmlislroler()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool7 = bool.Parse(item.GetAttribute("lroler"));
                break;
            }
        }
        return tempbool7;
    }

    public bool getXmlisonline()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool8 = bool.Parse(item.GetAttribute("online"));
                break;
            }
        }
        return tempbool8;
    }

    public bool getXmlisVIP()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool9 = bool.Parse(item.GetAttribute("vip"));
                break;
            }
        }
        return tempbool9;
    }

    public bool getXmlvipgift()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool10 = bool.Parse(item.GetAttribute("vipgift"));
                break;
            }
        }
        return tempbool10;
    }

    /// <summary>
    /// LoadXml reads this to choose which egg label to show.
    /// </summary>
    public bool getXmlfirstegg()
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == "41")
            {
                tempbool11 = bool.Parse(item.GetAttribute("firstegg"));
                break;
            }
        }
        return tempbool11;
    }

    /// <summary>
    /// Unlike the parsing getters, this never throws for a missing attribute; it returns an empty
    /// string instead.
    /// </summary>
    public string getXmlrolename(string name)
    {
        XmlDocument xmlDoc = new XmlDocument();//生成对象
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Application.persistentDataPath + "//Roleinfo.xml");//加载指定的xml文件
        XmlNodeList list = xmlDoc.SelectSingleNode("objects").ChildNodes;//找到节点，返回列表
        foreach (XmlElement item in list)
        {
            if (item.GetAttribute("id") == name)
            {
                rolename = item.GetAttribute("name");
                break;
            }
        }
        return rolename;
    }

    //生成文件
    void CreateFile(string path, string name, string info)
    {
        // Path and name are joined with a doubled slash, the same form the loaders use for the
        // path they read.
        FileInfo fi = new FileInfo(path + "//" + name);
        StreamWriter sw;
        // An existing file is appended to, not replaced. copyfile calls this only when the file is
        // absent, so from there only the create branch runs.
        if (!(fi.Exists))
        {
            sw = fi.CreateText();
        }
        else
        {
            sw = fi.AppendText();
        }
        // WriteLine adds a line terminator after the text.
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }
}
