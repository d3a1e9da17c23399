/*
 * Tags 3D model objects with integer attributes whose names join a base name, the object's name
 * and an optional owner suffix with an underscore. It finds those objects again by matching one
 * underscore-separated name segment plus the value. GetSuitableAttributes does the matching,
 * GetOperationsIdsByAttributeBaseNameAndValue turns matches into object ids, and the fragment and
 * boolean methods apply that to the document's 3D fragments or boolean operations. The static
 * helpers only test whether an attribute is present, ignoring values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Shaft
{
    public abstract class MachineryFragmentManager
    {
        /// <summary>
        /// Document scanned by every instance lookup; set once by the constructor.
        /// </summary>
        protected Document _document;

        protected const char Splitter = '_';
        public MachineryFragmentManager(Document doc)
        {
            _document = doc;
        }

        

        //все методы в этом классе по составлению атрибутов через сплиттер _
        #region Set Attributes Methods


        //Запись атрибута int с представленным именем для переданного объекта 
        public static IntAttribute SetAndReturnIntAttribute<T>(ref T obj, string baseName, int attrValue, string ownerName = "") where T : ModelObject
        { 
            if(obj == null)
                return null;

            // For base "A", object name "Body" and owner "X" this gives "A_BodyX", because the
            // owner suffix is appended without a separator.
            string name = $"{baseName}{Splitter}{obj.Name}{ownerName}";
            IntAttribute returnAttrib = new IntAttribute(name, attrValue);

            // The attribute is written on the object, and the returned IntAttribute is a new
            // object carrying the same name and value.
            obj.GetAttributes().SetIntAttribute(name, attrValue);

            return returnAttrib;
        }

        //Метод, который возвращает список атрибутов объекта, у которых название атрибута есть среди переданных, 
        //и где совпадает значение атрибута с переданным
        protected List<IntAttribute> GetSuitableAttributes<T>(string nameBase, int value, ICollection<T> objects) where T : ModelObject

        {
            var returnList = new List<IntAttribute>();
            
            foreach (var obj in objects)
            {
                var attributes = obj.GetAttributes();
                foreach (var attr in attributes)
                {
                    string key = attr.Name;
                    object attrValue = attr.Value;

                    // A match needs some segment of the name, split on '_', to equal nameBase
                    // exactly, and the stored value's text to equal value's text. So "A_Body"
                    // valued 2 matches ("A", 2), while "AB_Body" does not. A segment of the
                    // object's name can also match, since the whole name is split.
                    bool isSuitable =
                        key.Split(Splitter).ToList().Exists(it => it == nameBase) &&
                        value.ToString() == attrValue.ToString();

                    if (isSuitable)
                    {
                        // The copy carries the requested value, which equals the stored one as
                        // text.
                        var goodAttr = new IntAttribute(attr.Name,value);
                        returnList.Add(goodAttr);
                    }
                }
            }

            return returnList;
        }

        protected List<ulong> GetOperationsIdsByAttributeBaseNameAndValue<T>(string requiredNameBase, int attributeValue, ICollection<T> objects) where T : ModelObject

        {
            var attributes = GetSuitableAttributes(requiredNameBase, attributeValue, objects);

            // Each matching attribute name is resolved back to an object of type T through the
            // document, and ids equal to 0 are dropped, so only non-zero ids are returned.
            var drawings = attributes.Select(it => TFlexUtils.GetObjectId(_document.GetObjectByAttribute<T>(it.Name)))
                .Where(it=> it != 0)
                .ToList();

            return drawings;
        }

        #endregion

        //МЕТОДЫ ДЛЯ РАБОТЫ С БУЛЕВОЙ ОПЕРАЦИЕЙ ФРАГМЕНТА
        #region Fragments And Booleans Methods

        //Метод для поиска тел фрагментов, с соответствующими атрибутами, типа Б.О
        protected List<ulong> GetFragmentsByBaseNameAndValue(string requiredBaseName, int booleanFunction)
        {
            var objects = Document3D.GetFragments3D(_document);
            var drawings = GetOperationsIdsByAttributeBaseNameAndValue(requiredBaseName, booleanFunction, objects);

            return drawings;
        }

        //Метод для поиска булевой операции с соответствующими атрибутами
        protected ulong GetBooleanByBaseNameAndValue(string requiredBaseName, int attrValue)
        {
            var objects = Document3D.GetBooleans(_document);
            var booleans = GetOperationsIdsByAttributeBaseNameAndValue(requiredBaseName, attrValue, objects);

            // 0 is the result when nothing matches; with several matches, the first one found
            // wins.
            if (booleans == null ||
                booleans.Count == 0)
                return 0;

            return booleans.First();
        }


        //Метод, который возвращает список атрибутов фрагментов с подходящим базовым именем и значением
        protected List<IntAttribute> FindAllSuitableAttributes(string requiredBaseName, int booleanFunction)       
        {
            // Returns the matching attributes themselves instead of resolving them to object ids.
            var objects = Document3D.GetFragments3D(_document);
            var attributes = GetSuitableAttributes(requiredBaseName, booleanFunction, objects);

            return attributes;
        }


        #endregion

        #region HELP Attribute Handle Methods


        //Наличие у объекта нужного атрибута
        public static bool HasAttribute<T>(T obj, string name) where T : ModelObject
        {
            if(obj == null)
                return false;

            return obj.GetAttributes().HaveAttribute(name);
        }

        //Наличие у объекта нужного атрибута по имени базового
        public static bool HasAttributeByBaseName<T>(T obj, string baseName) where T : ModelObject
        {
            if (obj == null)
                return false;

            foreach (var attrib in obj.GetAttributes())
            {
                string key = attrib.Name;
                object loadedVal = attrib.Value;

                // Only the name is tested, with the same segment rule as GetSuitableAttributes;
                // the attribute's value is ignored.
                bool isSuitable =
                    key.Split(Splitter).ToList().Exists(it => it == baseName);

                if (isSuitable)
                {
                    return true;
                }

            }

            return false;
        }

        //Перегрузка, наличие у документа нужного атрибута по имени
        public static bool HasAttribute(Document doc, string name)
        {
            // Checks an attribute stored on the document itself, by exact name; a null document
            // gives false.
            if (doc == null)
                return false;
            return doc.GetAttributes().HaveAttribute(name);
        }

        #endregion
    }

    
}
