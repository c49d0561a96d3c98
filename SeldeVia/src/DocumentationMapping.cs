/*
 * Builds an XML documentation document for one member from data read through two COM objects of
 * the object handler server. SetInterface needs to be called with a non-null interface before
 * Create, because every read goes through _obh and _info; calling it with null, or Dispose,
 * releases both. Create reads a parser template and splits it into column definitions and a
 * mapping text. It then collects one MappingItems per mapped object and turns each mapping field
 * into a row whose columns come from the matching parser field. A small grid extension at the end
 * finds or adds an empty row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using RAINBOWOBJECTHANDLERSRVLib;
using RainbowData;
using ParserFields = RainbowData.Documentation.ParserFields;

namespace SeldeVia
{
    /// <summary>
    /// Owns the two COM objects for its lifetime; they are created lazily on the first non-null
    /// SetInterface and released on Dispose.
    /// </summary>
    public sealed class DocumentationMapping : IDisposable
    {
        private const char NameSeparator = '/';

        private IRainbowObjectHandler4 _obh = null;
        private IRainbowInformation _info = null;

        #region IDisposable Members

        public void Dispose()
        {
            this.SetInterface(null);
        }

        #endregion

        /// <summary>
        /// With null, releases both COM objects through FinalReleaseComObject and clears the
        /// fields, so a later non-null call creates fresh ones. Otherwise it creates any missing
        /// object from its ProgID and hands com to each with a second argument of 0. Because of the
        /// as-casts, an object not implementing the expected interface leaves its field null and
        /// its SetInterface is skipped.
        /// </summary>
        public void SetInterface(object com)
        {
            if (object.ReferenceEquals(com, null))
            {
                if (!object.ReferenceEquals(_obh, null))
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_obh))
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_obh);
                    }
                    _obh = null;
                }
                if (!object.ReferenceEquals(_info, null))
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_info))
                    {
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_info);
                    }
                    _info = null;
                }
            }
            else
            {
                if (object.ReferenceEquals(_obh, null))
                {
                    _obh = Activator.CreateInstance(ComStandIn.ProgIds.GetTypeFromProgID("RainbowObjectHandlerSrv.RainbowObjectHandler")) as IRainbowObjectHandler4;
                }
                if (object.ReferenceEquals(_info, null))
                {
                    _info = Activator.CreateInstance(ComStandIn.ProgIds.GetTypeFromProgID("RainbowObjectHandlerSrv.RainbowInformation")) as IRainbowInformation;
                }
                if (!object.ReferenceEquals(_obh, null))
                {
                    _obh.SetInterface(com, 0);
                }
                if (!object.ReferenceEquals(_info, null))
                {
                    _info.SetInterface(com, 0);
                }
            }
        }

        /// <summary>
        /// The steps run in a fixed order: the template yields both the parser fields and the
        /// mapping text that EvalObjectMapping needs, and the output builder needs both results.
        /// </summary>
        public XmlDocument Create(ushort uMemId, short sLang, short sTextLang, short us)
        {
            // read the parser fields
            string strX200 = this.ReadParser(uMemId);
            string strMapping;
            ParserFields[] apf = Documentation.ParseDocumentation(strX200, out strMapping);

            // Read the object mapping
            IEnumerable<MappingItems> aMap = this.EvalObjectMapping(uMemId, sLang, sTextLang, strMapping, apf);

            // Create XmlDoc
            XmlDocument doc = this.CreateOutputFile(apf, aMap, uMemId, sLang, sTextLang, us);

            return doc;
        }

        #region eval helpers

        /// <summary>
        /// Reads the template as not-translated text for the given member; the COM call reports its
        /// error through the ref object, and any positive code is turned into its text and thrown.
        /// </summary>
        private string ReadParser(ushort uMemId)
        {
            object oError = 0;
            string strX200 = _obh.GetText("0xE000 0x6", (int)uMemId, (int)RainbowTextType_t.rttNotTranslated, ref oError);
            int iError = Convert.ToInt32(oError);
            if (iError > 0)
            {
                string strError = _info.GetErrorText(iError, -1);
                throw new ApplicationException(string.Format("Mapping Documentation Template is not available: mem=0x{0:X04},{0}, err={1}.", uMemId, strError));
            }
            return strX200;
        }

        /// <summary>
        /// One mapped object: its id, its device text after %t/%T substitution, and its mapping
        /// fields, each of which becomes one output row.
        /// </summary>
        public struct MappingItems
        {
            public string ObjId;
            public string Text;
            public string[] Field;

            /// <summary>
            /// Joins the type name, id, text and every field with ';', e.g. ObjId "A", Text "B",
            /// Field {"x","y"} gives "...MappingItems;A;B;x;y".
            /// </summary>
            public override string ToString()
            {
                string s = base.ToString() + ";" + this.ObjId + ";" + this.Text;
                string s2 = Field.Aggregate(s, (current, strField) => current + ";" + strField);

                return s2;
            }
        }

        private XmlDocument CreateOutputFile(ParserFields[] apf, IEnumerable<MappingItems> aMap, ushort uMemberId, short sLang, short sTextLang, short us)
        {
            XmlDocument pDoc = new XmlDocument();

            XmlDeclaration pDecl = pDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
            pDoc.AppendChild(pDecl);

            XmlElement pRoot = pDoc.CreateElement("documentation");
            pDoc.AppendChild(pRoot);

            // Ids and languages are written as four hex digits, e.g. member 0x12 gives "0012" and
            // a language of -1 gives "FFFF"; the unit system is written in decimal.
            pRoot.Attributes.Append(pDoc.CreateAttribute("memberid")).InnerText = uMemberId.ToString("X4");
            pRoot.Attributes.Append(pDoc.CreateAttribute("language")).InnerText = sLang.ToString("X4");
            pRoot.Attributes.Append(pDoc.CreateAttribute("textlanguage")).InnerText = sTextLang.ToString("X4");
            pRoot.Attributes.Append(pDoc.CreateAttribute("unitsystem")).InnerText = us.ToString(CultureInfo.InvariantCulture);

            XmlElement pHead = pDoc.CreateElement("head");
            pRoot.AppendChild(pHead);
            // Only parser fields with a column name produce a head column, matching the columns
            // written into each row below.
            foreach (ParserFields pf in apf)
            {
                if (!string.IsNullOrEmpty(pf.ColumnName))
                {
                    XmlNode n = pHead.AppendChild(pDoc.CreateElement("column"));
                    n.InnerText = pf.ColumnName;
                    if (!string.IsNullOrEmpty(pf.ColumnWidth)
                        && !object.ReferenceEquals(n.Attributes, null))
                    {
                        n.Attributes.Append(pDoc.CreateAttribute("width")).InnerText = pf.ColumnWidth;
                    }
                }
            }

            XmlElement pBody = pDoc.CreateElement("body");
            foreach (MappingItems m in aMap)
            {
                string devText = string.Empty;
                // Each field of a mapping item yields its own row, so one object can produce
                // several rows.
                foreach (string strField in m.Field)
                {
                    string strRowText = m.ObjId;
                    ushort uInstanceId = 0xFFFF;
                    // The first parsed item is read as the instance id; without any items the row
                    // keeps the plain object id and 0xFFFF marks "no instance".
                    string[] astr = Documentation.ParseMappingItems(strField);
                    if (astr.Length > 0)
                    {
                        uInstanceId = ConvertString.ToUInt16(astr[0]);
                        strRowText = ObjectId.Build(m.ObjId, uInstanceId);
                    }

                    XmlElement pRow = pDoc.CreateElement("row");
                    pRow.Attributes.Append(pDoc.CreateAttribute("object")).InnerText = strRowText;
                    XmlNode pText = pRow.AppendChild(pDoc.CreateElement("text"));

                    if (string.IsNullOrEmpty(devText))
                    {
                        devText = m.Text;
                    }
                    pText.InnerText = devText;
                    // Only rows with an instance get %N replacement and a property element; an id
                    // that parses to 0xFFFF is handled like no instance.
                    if (uInstanceId < 0xFFFF)
                    {
                        if (devText.Contains("%N"))
                        {
                            // Eval Instance Names
                            string strColon = NameSeparator.ToString(CultureInfo.InvariantCulture);
                            object oErr = 0;
                            // The hierarchy name is joined with '/', and the second segment is
                            // kept, e.g. "Dev/Inst" gives "Inst"; on an error or empty name the
                            // text keeps its %N.
                            string strInstanceName = _obh.GetHierarchyName(m.ObjId, uInstanceId, sTextLang, strColon, false, ref oErr);
                            if (Convert.ToInt32(oErr) == 0 && !string.IsNullOrEmpty(strInstanceName))
                            {
                                strInstanceName = strInstanceName.Split(NameSeparator)[1];
                                strInstanceName = devText.Replace("%N", strInstanceName);
                                pText.InnerText = strInstanceName;
                            }
                        }
                        XmlNode propertyNode = pRow.AppendChild(pDoc.CreateElement("property"));
                        if (!object.ReferenceEquals(propertyNode.Attributes, null))
                        {
                            string[] astrProperty = this.ReadProperty(m.ObjId, uInstanceId, us);
                            // One entry goes in as plain text; otherwise a lines attribute holds
                            // the count and each entry is a line element, so an empty result gives
                            // lines="0" with no children.
                            if (astrProperty.Length == 1)
                            {
                                propertyNode.InnerText = astrProperty[0];
                            }
                            else
                            {
                                propertyNode.Attributes.Append(pDoc.CreateAttribute("lines")).InnerText = astrProperty.Length.ToString(CultureInfo.InvariantCulture);
                                foreach (string strProperty in astrProperty)
                                {
                                    propertyNode.AppendChild(pDoc.CreateElement("line")).InnerText = strProperty;
                                }
                            }
                        }
                    }

                    // Parser field index ifield reads mapping item ifield, so astr[0] serves both
                    // as the instance id and as input to the first column; fields without a column
                    // name are skipped but still use up their index.
                    for (int ifield = 0; ifield < apf.Length; ifield++)
                    {
                        if (string.IsNullOrEmpty(apf[ifield].ColumnName))
                        {
                            continue;
                        }
                        XmlNode pColumn = pRow.AppendChild(pDoc.CreateElement("column"));
                        if (object.ReferenceEquals(pColumn.Attributes, null))
                        {
                            continue;
                        }

                        string strColumnField;
                        if (ifield < astr.Length)
                        {
                            // A parse result that is empty, or a missing item, falls back to the
                            // field's default value.
                            strColumnField = Documentation.Parser(apf[ifield].Pattern, apf[ifield].Ouptut, astr[ifield]);
                            if (string.IsNullOrEmpty(strColumnField))
                            {
                                strColumnField = apf[ifield].Default;
                            }
                        }
                        else
                        {
                            strColumnField = apf[ifield].Default;
                        }

                        if (!string.IsNullOrEmpty(strColumnField))
                        {
                            // Splits on both '\r' and '\n' and drops empty pieces, e.g. "a\r\nb"
                            // gives two line elements and lines="2"; a null or empty value leaves
                            // the column element empty.
                            string[] asl = strColumnField.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (asl.Length == 1)
                            {
                                pColumn.InnerText = asl[0];
                            }
                            else
                            {
                                pColumn.Attributes.Append(pDoc.CreateAttribute("lines")).InnerText = asl.Length.ToString(CultureInfo.InvariantCulture);
                                foreach (string s in asl)
                                {
                                    pColumn.AppendChild(pDoc.CreateElement("line")).InnerText = s;
                                }
                            }
                        }
                    }

                    // A row is attached only after all its children are built, and the body is
                    // added after the head so the head comes first.
                    pBody.AppendChild(pRow);
                }
            }
            pRoot.AppendChild(pBody);

            return pDoc;
        }

        /// <summary>
        /// Walks the mapped objects by index until the handler returns a negative index. Each
        /// non-empty mapping becomes an item unless it parses to no fields, and the index is then
        /// moved one past the returned position. On an empty mapping the index is not advanced, so
        /// the loop depends on the handler returning a negative index.
        /// </summary>
        private IEnumerable<MappingItems> EvalObjectMapping(ushort uMemId, short sLang, short sTextLang, string strText, ICollection<ParserFields> apf)
        {
            List<MappingItems> aMapping = new List<MappingItems>(apf.Count);

            int iIndex = 0;
            while (iIndex >= 0)
            {
                string strObjId;
                string strMapping = ReadMapping(uMemId, sLang, out strObjId, ref iIndex);
                if (!string.IsNullOrEmpty(strMapping))
                {
                    string strDeviceText = this.EvalDeviceText(strText, strObjId, sTextLang);
                    string[] strFields = Documentation.ParseMapping(strMapping);
                    if (strFields.Length > 0)
                    {
                        MappingItems mi = new MappingItems
                        {
                            ObjId = strObjId,
                            Text = strDeviceText,
                            Field = strFields,
                        };
                        aMapping.Add(mi);
                    }
                    iIndex++;
                }
            }

            return aMapping.ToArray();
        }


        /// <summary>
        /// The index is passed in and read back through a boxed ref object, so the handler can move
        /// it to the position it found or to a negative value at the end.
        /// </summary>
        private string ReadMapping(ushort uMemId, short lLang, out string strObjId, ref int iIndex)
        {
            object oError = 0;
            object oObjId = string.Empty;
            object oIndex = iIndex;
            string strMapping = _obh.GetNextObjectText((int)uMemId, lLang, ref oObjId, ref oIndex, ref oError);
            iIndex = Convert.ToInt32(oIndex);
            strObjId = Convert.ToString(oObjId);

            return strMapping;
        }

        /// <summary>
        /// The value passed as uMemId is the row's instance id, handed to the handler as the member
        /// argument. A positive error code is thrown together with the built object id. The result
        /// holds one entry per enum item or range part, and is empty for any other enum type.
        /// </summary>
        private string[] ReadProperty(string strObjId, ushort uMemId, short us)
        {
            object oError = 0;
            RainbowUnitSystemType_t type = (RainbowUnitSystemType_t)us;
            RainbowMemberInstanceData val = _obh.ReadDataPropertyMember(strObjId, (int)uMemId, -1, 0, type, ref oError);
            int iError = Convert.ToInt32(oError);
            if (iError > 0)
            {
                string strError = _info.GetErrorText(iError, -1);
                string strObj = ObjectId.Build(strObjId, uMemId);
                throw new ApplicationException(string.Format("Generate Mapping Documenation: err={0}, object={1}.", strError, strObj));
            }
            EnumType enumType = (EnumType)((IRainbowMemberInstanceData2)val).EnumType;
            string enumText = ((IRainbowMemberInstanceData2)val).EnumText;
            List<string> res = new List<string>();

            switch (enumType)
            {
                case EnumType.btItem:
                    res.Add(enumText);
                    break;
                // List items are numbered from zero, e.g. items "off","on" give "0=off" and
                // "1=on".
                case EnumType.btList:
                    string[] t = enumText.GetEnumItems();
                    res.AddRange(t.Select((t1, i) => string.Format("{0}={1}", i, t1)));
                    break;
                case EnumType.btRange:
                    // Range parts are numbered the same way with '#', e.g. "10#20" gives "0#10"
                    // and "1#20".
                    string[] tp = enumText.Split('#');
                    res.AddRange(tp.Select((t1, i) => string.Format("{0}#{1}", i, t1)));
                    break;
            }

            return res.ToArray();
        }

        /// <summary>
        /// Fills %t with the symbol text and %T with the device text in the given language. %t is
        /// handled first so its text can serve as the fallback for %T. If that is empty too, the
        /// symbol text is read with language -1.
        /// </summary>
        private string EvalDeviceText(string strText, string strObj, short sLang)
        {
            string s = strText;
            string devText = string.Empty;

            if (s.Contains("%t"))
            {    // not translated device text
                // The error slot starts as Missing.Value instead of 0 and is not examined
                // afterwards.
                object oErr = System.Reflection.Missing.Value;
                devText = _obh.GetText(strObj, (int)RainbowMemberId_LangText.SymbolText, sLang, ref oErr);
                s = s.Replace("%t", devText);
            }
            if (s.Contains("%T"))
            {    // translated device text
                object oErr = System.Reflection.Missing.Value;
                var upperText = _obh.GetText(strObj, (int)RainbowMemberId_LangText.DeviceText, sLang, ref oErr);
                if (string.IsNullOrEmpty(upperText))
                {
                    string newVal = !string.IsNullOrEmpty(devText) ? devText : _obh.GetText(strObj, (int)RainbowMemberId_LangText.SymbolText, -1, ref oErr);
                    upperText = newVal;
                }
                s = s.Replace("%T", upperText);
            }

            return s;
        }

        #endregion
    }

    public static class DataGridViewRowsCollectionExtenssion
    {
        /// <summary>
        /// Returns the first row whose cells all hold null or empty strings; a cell holding a
        /// non-string value also counts as empty because the as-cast yields null. If none qualify,
        /// a row is added and its index, Count - 1, is returned.
        /// </summary>
        public static int EmptyRowIndex(this DataGridViewRowCollection dataGridViewRowCollection)
        {
            for (int i = 0; i < dataGridViewRowCollection.Count; i++)
            {
                bool rowIsEmpty = dataGridViewRowCollection[i].Cells.Cast<DataGridViewCell>().All(cell => string.IsNullOrEmpty(cell.Value as string));
                if (rowIsEmpty)
                {
                    return i;
                }
            }
            dataGridViewRowCollection.Add();
            return dataGridViewRowCollection.Count - 1;
        }

    }




}
