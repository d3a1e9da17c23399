/*
 * Keeps a list of strength input elements, either supports or loads, ordered along the shaft with
 * composite loads kept after the rest. Reading FullList is the central step: it reorders List,
 * appends loads supplied by the linked shaft operation, and assigns missing ids and all indices.
 * Lookups and additions therefore mostly go through it. ExpandedList flattens each
 * ComplexLoadInput into itself followed by its nested loads, which is the order used by the list
 * control. External loads appear only after UpdateReferences has linked a shaft operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using Size = System.Windows.Size;

namespace TFlex.Gears.Plugin.Shaft
{
    public class StrengthInputList
    {
        private TFlex.Gears.Plugin.ProxyObjects.ShaftOperation _shaftOperation;
        public List<StrengthInputElement> List { get; private set; } = new List<StrengthInputElement>();
        /// <summary>
        /// Each read has side effects: List is reordered, and its elements and the external loads
        /// receive ids and indices. When _shaftOperation is null, no external loads are added.
        /// </summary>
        internal List<StrengthInputElement> FullList
        {
            get
            {
                
                OrderData();
                var list = new List<StrengthInputElement>();
                list.AddRange(List);
                if (Type == StrengthInputType.Loads)
                {
                    
                    var extLoads = _shaftOperation?.Input.Geometry.GetExternalLoads();
                    if (extLoads != null)  list.AddRange(extLoads);
                    
                }
                UpdateIds(list);
                UpdateIndex(list);
                return list;
            }
        }

      

        public StrengthInputType Type { get; }
        
        public StrengthInputList()
        {
            
        }

        /// <summary>
        /// Only Loads and Supports are recognised; for any other value Type keeps its default.
        /// </summary>
        internal StrengthInputList(StrengthInputType data)
        {
            if (data == StrengthInputType.Loads)
            {
                Type = StrengthInputType.Loads;

                var a = List.Cast<LoadInput>();
            }
            else if (data == StrengthInputType.Supports)
            {
                Type = StrengthInputType.Supports;

                var a = List.Cast<SupportInput>();
            }
            SetDefault();
        }

        private void SetDefault()
        {
            // A new supports list gets a fixed support at 10 mm and a movable one at 50 mm from
            // the shaft start.
            if (Type== StrengthInputType.Supports)
            {
                var supFixed = new SupportInput(SupportType.Fixed);
                supFixed.StartPointCoordinate.Assign(new DoubleUnitParameter(10, StandardUnits.Length.Millimeter),false);
                supFixed.Id = FindId(FullList);
                AddSupport(supFixed);

                var supMovable = new SupportInput(SupportType.Movable);
                supMovable.StartPointCoordinate.Assign(new DoubleUnitParameter(50, StandardUnits.Length.Millimeter),
                    false);
                supMovable.Id = FindId(FullList);
                AddSupport(supMovable);
            }

            UpdateIndex( FullList);
            OrderData();

        }

        /// <summary>
        /// Matches IndexInListControl over the expanded list, so loads nested in a ComplexLoadInput
        /// can be found. Returns null when nothing matches.
        /// </summary>
        internal StrengthInputElement GetByIndex(int index)
        {
            return ExpandedList(FullList).Find(it=>it.IndexInListControl == index);
           
           
        }
        /// <summary>
        /// Searches only the top-level list, so a load nested in a ComplexLoadInput is not found by
        /// its Id.
        /// </summary>
        internal StrengthInputElement GetById(int id)
        {
            return FullList.Find(it => it.Id == id);
        }
        

        /// <summary>
        /// removedIndex refers to the ordered List, and an index out of range throws
        /// ArgumentOutOfRangeException. A fixed support is never removed.
        /// </summary>
        public void Remove(int removedIndex)
        {
            if (List.Count == 0) return;

            if (List[removedIndex] is SupportInput sprt)
            {
                if (sprt.Type == SupportType.Fixed)
                    return;
            }

            List.RemoveAt(removedIndex);
            OrderData();
        }


        private void AddSupport(SupportInput sprt)
        {
            List.Add(sprt);
            OrderData();
            return;
        }

        private void AddLoad(LoadInput load)
        {
            List.Add(load);

            OrderData();
            return;

        }

        /// <summary>
        /// The coordinate is read as millimetres and becomes the support's start point. When Type
        /// is not Supports nothing is added, but an id is still returned.
        /// </summary>
        public int AddNewSupport(double coodrdinate)
        {
            int id = FindId(List);
            
            if (Type == StrengthInputType.Supports)
            {
                var newCoordinate = new DoubleDefaultUnitParameter(coodrdinate, StandardUnits.Length.Millimeter);
                List.Add(new SupportInput(newCoordinate){Id = id} );

            }
            OrderData();
            return id;
        }

        public int AddNewLoad(double coodrdinate,LoadInputType inputType, LoadTypes loadType)
        {
            int id = FindId(List);
            // A point load carrying the id and load type is built first and passed to the
            // constructor of the chosen kind. An inputType other than Pointed or Continious adds
            // nothing.
            if (Type == StrengthInputType.Loads)
            {
                var loadBase = new PointLoadInput(new DoubleDefaultUnitParameter(coodrdinate, StandardUnits.Length.Millimeter))
                {
                    Id = id,Type = loadType
                    
                };
                switch (inputType)
                {
                    case LoadInputType.Pointed:
                        List.Add(new PointLoadInput(loadBase));
                        break;
                    case LoadInputType.Continious:
                        List.Add(new ContinuiousLoadInput(loadBase) );
                        break;
                }

 

            }
            UpdateIndex(FullList);
            OrderData();
            return id;
        }
        public int AddNewComplexLoad()
        {
            ComplexLoadInput pointed = new ComplexLoadInput();

            List.Add(pointed);
            // Reading FullList runs UpdateIds, which generates an Id for the new load if it still
            // holds -1, before that Id is returned.
            var item = FullList;
            return pointed.Id;
        }
        /// <summary>
        /// The result comes from a new IdGenerator_RandomWithGuidAsSeed; the passed list plays no
        /// part in it.
        /// </summary>
        private int FindId(List<StrengthInputElement> list)
        {
            var a =  new IdGenerator_RandomWithGuidAsSeed();
            return a.Generate();
        }

        private void UpdateIds(List<StrengthInputElement> list)
        {
            var list4Ids = ExpandedList(list).ToList();
            // needIds is evaluated lazily during the loop. A complex load met first also gives ids
            // to all its nested loads, so by the time the loop reaches them their Id is no longer
            // -1 and they are skipped.
            var needIds = list4Ids.Where(it => it.Id == -1);
            var others = list4Ids.Except(needIds);
            foreach (var toForget in needIds)
            {
                toForget.Id = FindId(list4Ids);
                if (toForget is ComplexLoadInput cmpl)
                {
                    foreach (var lds in cmpl.GetAllLoads())
                    {
                        lds.Id = FindId(list4Ids);
                    }

                }
                
            }
        }

        /// <summary>
        /// A loads list [P1, C(a, b), P2] expands to [P1, C, a, b, P2]. A supports list is returned
        /// as the same instance, and any other Type yields null.
        /// </summary>
        internal List<StrengthInputElement> ExpandedList(List<StrengthInputElement> list)
        {
            if (Type == StrengthInputType.Supports)
                return list;
            if (Type == StrengthInputType.Loads)
            {
               
                var resultList = new List<StrengthInputElement>();
                
                list.ForEach(it =>
                {
                    resultList.Add(it);
                    if (it is ComplexLoadInput cmpl)
                    {
                        cmpl.GetAllLoads().ForEach(single =>
                        {
                            resultList.Add(single);
                        });
                    }
                });
                return resultList;
               
            }
            return null;
        }
        internal List<StrengthInputElement> ExpandedList()
        {
            return ExpandedList(FullList);
        }

        /// <summary>
        /// Sorts non-composite elements by absolute coordinate in the ShaftUnitsConverter length
        /// unit, then appends composite loads in their current order. Starts of 50 and 10 mm plus
        /// one composite give 10, 50, composite. List becomes a new instance each time.
        /// </summary>
        internal void OrderData()
        {
            var compLoads = List.Where(it => it is ComplexLoadInput).ToList();
            var nonCompLoads = List.Where(it => !(it is ComplexLoadInput)).ToList();
            var ordered = nonCompLoads
                .OrderBy(c => ShaftUnitsConverter.Convert(UnitType.Length,c.AbsoluteCoordinate)).ToList();
            ordered.AddRange(compLoads);
            List = ordered;
        }

        /// <summary>
        /// Index and the 1-based DisplayedIndex follow top-level positions, and each composite load
        /// renumbers its own loads. IndexInListControl then counts from 0 over the expanded list:
        /// for [P, C(a, b)], P gets 0, C 1, a 2 and b 3.
        /// </summary>
        private void UpdateIndex(List<StrengthInputElement> list)
        {

            
            for (int ind = 0; ind < list.Count; ind++)
            {
                var element = list[ind];
                element.Index = ind;
                element.DisplayedIndex = $"{ind + 1}";
                if (element is ComplexLoadInput cload)
                {
                    cload.UpdateIndices();
                }
            }

            var indCl = 0;
            var expandedList = ExpandedList(list);
            foreach (var listElement in expandedList)
            {
                listElement.IndexInListControl = indCl;
                indCl++;
            }

            

        }

        /// <summary>
        /// Rebuilds List from copies of other's elements. Type, the shaft operation link and
        /// ordering are not taken from other.
        /// </summary>
        internal virtual void Assign(StrengthInputList other)
        {
            List.Clear();
            foreach (var strengthInputElement in other.List)
            {
                StrengthInputElement iem;
                CastStrengthElement(out iem, strengthInputElement);
                
                List.Add(iem);
            }
        }
        /// <summary>
        /// The first matching check wins, so a derived type has to be tested before its base type
        /// to be copied as itself. An unmatched type yields null, which Assign still adds.
        /// </summary>
        private void CastStrengthElement(out StrengthInputElement element,StrengthInputElement other)
        {
            if (other is SupportInput sprt)
            {
                element = new SupportInput(sprt);
            }
            else if (other is ContinuiousLoadInput cnt)
            {
                element = new ContinuiousLoadInput(cnt);

            }
            else if (other is PointLoadInput pnt)
            {
                element = new PointLoadInput(pnt);

            }
            else if (other is ComplexLoadInput_Gearing cmplg)
            {
                element = new ComplexLoadInput_Gearing(cmplg);
            }
            else if (other is ComplexLoadInput cmpl)
            {
                element = new ComplexLoadInput(cmpl);
            }
            else if (other is RotationLoadInput rtn)
            {
                element = new RotationLoadInput(rtn);
            }
            else
            {
                element = null;
            }

        }

        /// <summary>
        /// Links the shaft operation whose geometry supplies the external loads that FullList
        /// appends.
        /// </summary>
        internal  void UpdateReferences(TFlex.Gears.Plugin.ProxyObjects.ShaftOperation shaft)
        {
            _shaftOperation = shaft;
        }
    }
}
