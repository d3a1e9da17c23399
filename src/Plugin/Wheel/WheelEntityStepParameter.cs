/*
 * Holds values of any type T as a list of entities, each entity being a list of steps, addressed
 * by entity and step index. Assign copies the outer and inner lists but not the elements
 * themselves, then optionally pads the result to a template through HandleParameters. The
 * remaining helpers insert, overwrite, read and test single cells, and Set replaces the stored
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    public class WheelEntityStepParameter<T>
    {
        public List<List<T>> Values { get; set; } = new List<List<T>>();

        public void Assign(WheelEntityStepParameter<T> other, WheelEntityStepParameterHandler<T> wheelEntityStepParameterHandler = null)
        {
            if(other.Values != null)
            {
                // The outer copy only fixes size and order; each slot is replaced below with a
                // copy of its inner list, so adding or removing steps here leaves other's lists
                // untouched.
                this.Values = new List<List<T>>(other.Values);

                for (int i = 0; i < other.Values.Count; i++)
                {
                    this.Values[i] = new List<T>(other.Values[i]);
                }
            }
            else
            {
                // A null source yields an empty grid, which HandleParameters can still pad.
                this.Values = new List<List<T>>();
            }

            if(wheelEntityStepParameterHandler != null)
            {
                HandleParameters(wheelEntityStepParameterHandler);
            }
        }

        //Обработчик параметров
        internal void HandleParameters(WheelEntityStepParameterHandler<T> wheelEntityStepParameterHandler)
        {
            // Example: counts [1,4] with NumberOfSteps [2,2] become [2,4], because entity 1
            // already exceeds its template and is left as it is; no entity or step is ever
            // removed.
            int entityParameterCount = this.Values.Count;

            int entityTemplateCount = wheelEntityStepParameterHandler.NumberOfSteps.Count;

            int currentStepParameterCount = 0;

            int currentStepTemplateCount = 0;

            if (entityParameterCount < entityTemplateCount)
            {
                for (int i = 0; i < entityTemplateCount - entityParameterCount; i++)
                {
                    Values.Add(new List<T>());
                }
            }

            for (int i = 0; i < entityTemplateCount; i++)
            {
                currentStepParameterCount = this.Values.ElementAt(i).Count();

                currentStepTemplateCount = wheelEntityStepParameterHandler.NumberOfSteps.ElementAt(i);

                for (int k = 0; k < currentStepTemplateCount - currentStepParameterCount; k++)
                {
                    this.Values[i].Add(wheelEntityStepParameterHandler.DefaultValue);
                }
            }
        }

        internal bool DoesExist(int entityIndex, int stepIndex)
        {
            if ((this.Values.Count > entityIndex) && (this.Values.ElementAt(entityIndex).Count > stepIndex))
                return true;

            return false;
        }

        internal void Insert(int index, T value)
        {
            Values.Insert(index, new List<T>());
            Values[index].Add(value);
        }

        /// <summary>
        /// Вставка параметра
        /// </summary>
        internal void InsertValue(int entityIndex, int stepIndex, T value)
        {
            // Unknown entities are skipped; an existing step has its value replaced, and otherwise
            // the value goes in at stepIndex through List.Insert.
            if(!DoesEntityIndexExist(entityIndex))
                return;

            if(DoesStepIndexExist(entityIndex, stepIndex))
            {
                Set(entityIndex, stepIndex, value);
            }
            else
            {
                Values[entityIndex].Insert(stepIndex, value);
            }
        }

        /// <summary>
        /// Удаление параметра
        /// </summary>
        internal void DeleteValue(int entityIndex, int stepIndex)
        {
            Values[entityIndex].RemoveAt(stepIndex);
        }

        /// <summary>
        /// Every entity that is empty after Utils.Resize gets value as its only step; value
        /// defaults to default(T).
        /// </summary>
        internal void Resize(int newSize, T value = default)
        {
            Utils.Resize(Values, newSize);

            for(int i = 0; i < Values.Count(); i ++)
            {
                if(Values[i].Count == 0)
                {
                    InsertValue(i, 0, value);
                }
            }
        }

        internal void RemoveAt(int index)
        {
            Values.RemoveAt(index);
        }

        internal void Set(int entityIndex, int stepIndex, T value)
        {
            if (DoesExist(entityIndex, stepIndex))
            {
                // The element itself is replaced, so a reference-type T previously stored here is
                // no longer reachable through this grid.
                Values[entityIndex][stepIndex] = value;
            }
        }

        internal T Get(int entityIndex, int stepIndex)
        {
            // No bounds check; use the three-argument overload to get a fallback for missing
            // cells.
            return Values[entityIndex][stepIndex];
        }

        internal T Get(int entityIndex, int stepIndex, T defaultValue)
        {
            if (!DoesExist(entityIndex, stepIndex))
                return defaultValue;

            return Values[entityIndex][stepIndex];
        }

        internal bool DoesEntityIndexExist(int entityIndex)
        {
            if(!Utils.InRange(entityIndex, 0, this.Values.Count))
            {
                return false;
            }

            return true;
        }

        internal bool DoesStepIndexExist(int entityIndex, int stepIndex)
        {
            if (!DoesEntityIndexExist(entityIndex))
                return false;
            
            if(!Utils.InRange(stepIndex, 0, Values.ElementAt(entityIndex).Count))
            {
                return false;
            }

            return true;
        }
    }
}
