using System.Collections;
using System.Drawing.Drawing2D;

namespace Ixdenex.bas.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Xml.Linq;
    using Manager;

    public partial class Protocal
    {
        /// <summary>
        /// Builds an element named after the value's type with one child per public field;
        /// primitives become text, nested structs recurse, and enum fields or enum arrays are left
        /// out entirely.
        /// </summary>
        public static XElement StructToXEle(object tstruct)
        {
            Type type = tstruct.GetType();
            XElement element = new XElement(type.Name);
            foreach (FieldInfo fieldinfo in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                XElement element2 = new XElement(fieldinfo.Name);
                object objVal = fieldinfo.GetValue(tstruct);
                // A null field value is neither a ValueType nor an Array, so null fields and other
                // reference types such as strings produce no element.
                if (objVal is ValueType)
                {
                    if ((!(objVal is Enum)))
                    {
                        if (objVal.GetType().IsPrimitive)
                        {
                            element2.Value = objVal.ToString();
                            element.Add(element2);
                        }
                        else
                        {
                            element.Add(StructToXEle(objVal));
                        }
                    }
                }
                else if (objVal is Array)
                {
                    // Copies the elements into an object array so primitive and struct arrays can
                    // be handled the same way through boxing.
                    object[] objArray = new object[((Array)objVal).Length];
                    for (int i = 0; i < objArray.Length; i++)
                    {
                        objArray[i] = ((Array)objVal).GetValue(i);
                    }
                    // The element type is judged from the first item only, so an empty array
                    // writes nothing.
                    if (((objArray != null) && (objArray.Length != 0)) && (!(objArray[0] is Enum)))
                    {
                        if (objArray[0].GetType().IsPrimitive)
                        {
                            // Joins every item with a trailing comma; for example {1, 2, 3} is
                            // written as "1,2,3,".
                            string str = "";
                            for (int j = 0; j < objArray.Length; j++)
                            {
                                str = str + objArray[j] + ",";
                            }
                            element2.Value = str;
                            element.Add(element2);
                        }
                        else
                        {
                            // Struct arrays add one element per item directly under the parent,
                            // named after the item type, so the field name itself does not appear.
                            for (int k = 0; k < objArray.Length; k++)
                            {
                                element.Add(StructToXEle(objArray[k]));
                            }
                        }
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Returns false without writing a file when no device info is available for the address;
        /// otherwise it overwrites filePath and returns true.
        /// </summary>
        public static bool SaveToXmlFile(IPAddress devIp, string filePath)
        {
            SubDevice.devinfo info;
            if (SubDevice.GetDevInfo(devIp, out info))
            {
                XDocument document = new XDocument();
                XElement content = new XElement("topo");
                Topo_S.topoGraph_t topoFileData = info.topomatStruct.TopoFileData;
                content.SetAttributeValue("key", topoFileData.Topokey.ToString());
                // "proc" records the total number of vertices, including ones skipped below
                // because their type is not in TypeDic.
                content.SetAttributeValue("proc", topoFileData.VertexArray.Length.ToString());
                content.SetAttributeValue("dev", topoFileData.TotalDevNum.ToString());
                content.SetAttributeValue("dsp", topoFileData.TotalDspNum.ToString());
                content.SetAttributeValue("elem", topoFileData.ElementNum.ToString());
                XElement element2 = null;
                for (int i = 0; i < topoFileData.VertexArray.Length; i++)
                {
                    if (VertexCollection.TypeDic.ContainsKey(topoFileData.VertexArray[i].PType))
                    {
                        // Adds a control element only the first time a CIndex is seen; later
                        // vertices with the same CIndex reuse element2.
                        element2 = Enumerable.FirstOrDefault<XElement>(content.Elements("control"),
                                    d => (Convert.ToInt32(d.Attribute("id").Value) == ((long)topoFileData.VertexArray[i].CIndex)));
                        if (element2 == null)
                        {
                            element2 = new XElement("control");
                            element2.SetAttributeValue("id", topoFileData.VertexArray[i].CIndex.ToString());
                            element2.SetAttributeValue("x", "0");
                            element2.SetAttributeValue("y", "0");
                            element2.SetAttributeValue("w", "0");
                            element2.SetAttributeValue("h", "0");
                            element2.SetAttributeValue("i", "0");
                            element2.SetAttributeValue("o", "0");
                            element2.SetAttributeValue("lable",
                                                       topoFileData.VertexArray[i].PType.ToString());
                            content.Add(element2);
                        }
                        // element2 is the control element matching this vertex's CIndex.
                        if (element2 != null)
                        {
                            XElement element3 = new XElement("proc");
                            element3.SetAttributeValue("id", topoFileData.VertexArray[i].PIndex);
                            element3.SetAttributeValue("type", ((int)topoFileData.VertexArray[i].PType).ToString());
                            // The channel byte arrays are decoded with the system default code
                            // page, and their zero padding is stripped.
                            element3.SetAttributeValue("input",
                                                       Encoding.Default.GetString(topoFileData.VertexArray[i].InputChannel).Replace(
                                                           "\0", ""));
                            element3.SetAttributeValue("output",
                                                       Encoding.Default.GetString(topoFileData.VertexArray[i].OutChannel).Replace(
                                                           "\0", ""));
                            element3.SetAttributeValue("pos",
                                                       topoFileData.VertexArray[i].Position.ToString());
                            element3.SetAttributeValue("dsp",
                                                       ((int)topoFileData.VertexArray[i].DspIndex).ToString());
                            element3.SetAttributeValue("channel",
                                                       topoFileData.VertexArray[i].PhyChann.ToString());
                            // The property element receives the vertex's fields through DataToXml.
                            XElement element4 = new XElement("property");
                            DataToXml(ref element4, topoFileData.VertexArray[i]);
                            element3.Add(element4);
                            element2.Add(element3);
                        }
                    }
                }
                document.Add(content);
                document.Save(filePath);
                return true;
            }
            return false;
        }

        private static XElement GetEle(XName xname, object val)
        {
            XElement element = new XElement(xname);
            element.SetValue(val);
            return element;
        }
    }
}
