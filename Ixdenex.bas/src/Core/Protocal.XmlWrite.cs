/*
 * Turns in-memory data into XML with LINQ to XML. StructToXEle walks an object's public instance
 * fields by reflection and calls itself for nested structs and arrays of structs. SaveToXmlFile
 * fetches one device's topology by IP address and writes it as a "topo" root. Under that root,
 * each vertex of a known type becomes a "proc" element, grouped under one "control" element per
 * CIndex, and the result is saved to the given path. GetEle wraps a single value in a named
 * element.
 */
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
        /// tstruct must be non-null, because GetType is called on it first. Only public instance
        /// fields are read. Enum fields and reference fields other than arrays, strings included,
        /// produce no element. A null field is skipped the same way.
        /// </summary>
        public static XElement StructToXEle(object tstruct)
        {
            Type type = tstruct.GetType();
            XElement element = new XElement(type.Name);
            foreach (FieldInfo fieldinfo in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                XElement fieldElement = new XElement(fieldinfo.Name);
                object objVal = fieldinfo.GetValue(tstruct);
                if (objVal is ValueType)
                {
                    if ((!(objVal is Enum)))
                    {
                        // Primitive values become text elements named after the field. Other value
                        // types, such as nested structs, are serialized recursively. The child is
                        // then named after its type rather than the field, and the unused
                        // fieldElement is dropped.
                        if (objVal.GetType().IsPrimitive)
                        {
                            fieldElement.Value = objVal.ToString();
                            element.Add(fieldElement);
                        }
                        else
                        {
                            element.Add(StructToXEle(objVal));
                        }
                    }
                }
                else if (objVal is Array)
                {
                    // Copying into object[] lets the code below handle any element type through
                    // one path, by indexing and type checks.
                    object[] objArray = new object[((Array)objVal).Length];
                    for (int i = 0; i < objArray.Length; i++)
                    {
                        objArray[i] = ((Array)objVal).GetValue(i);
                    }
                    // Empty arrays, and arrays whose first element is an enum, produce nothing.
                    // The first element alone decides how the whole array is written.
                    if (((objArray != null) && (objArray.Length != 0)) && (!(objArray[0] is Enum)))
                    {
                        if (objArray[0].GetType().IsPrimitive)
                        {
                            string str = "";
                            for (int j = 0; j < objArray.Length; j++)
                            {
                                // Each item is followed by a comma, so an int[] of {1, 2, 3}
                                // becomes "1,2,3," with a trailing comma.
                                str = str + objArray[j] + ",";
                            }
                            fieldElement.Value = str;
                            element.Add(fieldElement);
                        }
                        else
                        {
                            // Each non-primitive element is added directly under the parent, named
                            // after its own type, with no wrapper element for the array field.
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

        public static bool SaveToXmlFile(IPAddress devIp, string filePath)
        {
            SubDevice.devinfo info;
            // If the device lookup fails, nothing is written and false is returned.
            if (SubDevice.GetDevInfo(devIp, out info))
            {
                XDocument document = new XDocument();
                XElement content = new XElement("topo");
                Topo_S.topoGraph_t topoFileData = info.topomatStruct.TopoFileData;
                content.SetAttributeValue("key", topoFileData.Topokey.ToString());
                // The "proc" attribute counts every vertex, including those skipped below because
                // their PType is not in TypeDic.
                content.SetAttributeValue("proc", topoFileData.VertexArray.Length.ToString());
                content.SetAttributeValue("dev", topoFileData.TotalDevNum.ToString());
                content.SetAttributeValue("dsp", topoFileData.TotalDspNum.ToString());
                content.SetAttributeValue("elem", topoFileData.ElementNum.ToString());
                XElement controlElement = null;
                for (int i = 0; i < topoFileData.VertexArray.Length; i++)
                {
                    // Only vertices whose PType is a key in VertexCollection.TypeDic are written.
                    if (VertexCollection.TypeDic.ContainsKey(topoFileData.VertexArray[i].PType))
                    {
                        // Adds a control element only the first time a CIndex is seen; later
                        // vertices with the same CIndex reuse controlElement.
                        controlElement = content.Elements("control").FirstOrDefault(
                                    d => Convert.ToInt32(d.Attribute("id").Value) == topoFileData.VertexArray[i].CIndex);
                        if (controlElement == null)
                        {
                            controlElement = new XElement("control");
                            controlElement.SetAttributeValue("id", topoFileData.VertexArray[i].CIndex.ToString());
                            // Geometry and the i/o attributes are written as "0" placeholders. The
                            // "lable" attribute holds the PType text of the first vertex that
                            // created this control.
                            controlElement.SetAttributeValue("x", "0");
                            controlElement.SetAttributeValue("y", "0");
                            controlElement.SetAttributeValue("w", "0");
                            controlElement.SetAttributeValue("h", "0");
                            controlElement.SetAttributeValue("i", "0");
                            controlElement.SetAttributeValue("o", "0");
                            controlElement.SetAttributeValue("lable",
                                                       topoFileData.VertexArray[i].PType.ToString());
                            content.Add(controlElement);
                        }
                        // controlElement is the control element matching this vertex's CIndex.
                        if (controlElement != null)
                        {
                            XElement procElement = new XElement("proc");
                            // SetAttributeValue converts a non-string value to its XML text form.
                            procElement.SetAttributeValue("id", topoFileData.VertexArray[i].PIndex);
                            procElement.SetAttributeValue("type", ((int)topoFileData.VertexArray[i].PType).ToString());
                            // The channel byte buffers are decoded with Encoding.Default, which
                            // depends on the platform, and NUL padding is removed. For example,
                            // bytes 'A','1',0,0 give "A1".
                            procElement.SetAttributeValue("input",
                                                       Encoding.Default.GetString(topoFileData.VertexArray[i].InputChannel).Replace(
                                                           "\0", ""));
                            procElement.SetAttributeValue("output",
                                                       Encoding.Default.GetString(topoFileData.VertexArray[i].OutChannel).Replace(
                                                           "\0", ""));
                            procElement.SetAttributeValue("pos",
                                                       topoFileData.VertexArray[i].Position.ToString());
                            procElement.SetAttributeValue("dsp",
                                                       ((int)topoFileData.VertexArray[i].DspIndex).ToString());
                            procElement.SetAttributeValue("channel",
                                                       topoFileData.VertexArray[i].PhyChann.ToString());
                            XElement propertyElement = new XElement("property");
                            // propertyElement is passed by ref to DataToXml together with the
                            // vertex, then attached under this proc.
                            DataToXml(ref propertyElement, topoFileData.VertexArray[i]);
                            procElement.Add(propertyElement);
                            controlElement.Add(procElement);
                        }
                    }
                }
                document.Add(content);
                // Save overwrites any existing file at filePath. I/O failures throw rather than
                // returning false.
                document.Save(filePath);
                return true;
            }
            return false;
        }

        private static XElement GetEle(XName xname, object val)
        {
            XElement element = new XElement(xname);
            // SetValue writes a string as it is and converts other values to their XML text form.
            // A null val throws.
            element.SetValue(val);
            return element;
        }
    }
}
