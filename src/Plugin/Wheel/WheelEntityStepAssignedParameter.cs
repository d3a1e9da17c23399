/*
 * Stores values of an IAssignedParameter type as a list of entities, each entity being a list of
 * steps. Assign rebuilds the whole grid from another container, creating a fresh object for every
 * cell, and can then pad the grid to a template through HandleParameters. The remaining helpers
 * insert, overwrite, read and test single cells by entity and step index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    public class WheelEntityStepAssignedParameter<T> where T : IAssignedParameter, new()
    {
        public List<List<T>> Values { get; set; } = new List<List<T>>();

        public void Assign(WheelEntityStepAssignedParameter<T> other, WheelEntityStepParameterHandler<T> wheelEntityStepParameterHandler = null)
        {
            this.Values = new List<List<T>>();

            for(int i = 0; i < other.Values.Count(); i ++)
            {
                List<T> entityValues = new List<T>();

                for (int k = 0; k < other.Values.ElementAt(i).Count(); k ++)
                {
                    // Create is called on a throwaway new T() and receives the source cell to
                    // produce the object that is copied into; Assign below then copies the
                    // source's fields into it.
                    IAssignedParameter temp = new T().Create(other.Values.ElementAt(i).ElementAt(k));
                    entityValues.Add((T)temp);

                    entityValues[k].Assign(other.Values.ElementAt(i).ElementAt(k));
                }

                this.Values.Add(entityValues);
            }

            if (wheelEntityStepParameterHandler != null)
            {
                HandleParameters(wheelEntityStepParameterHandler);
            }
        }

        //Обработчик параметров
        internal void HandleParameters(WheelEntityStepParameterHandler<T> wheelEntityStepParameterHandler)
        {
            // Pads the grid so that entity i has at least NumberOfSteps[i] steps: missing entities
            // are first appended empty, then each entity is topped up with DefaultValue, and
            // nothing is ever removed. Example: counts [2] with NumberOfSteps [3,1] gain one empty
            // entity, then one default in entity 0 and one in entity 1, giving [3,1].
            int entityParameterCount = this.Values.Count;

            int entityTemplateCount = wheelEntityStepParameterHandler.NumberOfSteps.Count;

            int currentStepParameterCount = 0;

            int currentStepTemplateCount = 0;

            if (entityParameterCount < entityTemplateCount)
            {
                for (int i = 0; i < entityTemplateCount - entityParameterCount; i++)
                {
                    this.Values.Add(new List<T>());
                }
            }

            for (int i = 0; i < entityTemplateCount; i++)
            {
                currentStepParameterCount = this.Values.ElementAt(i).Count();

                currentStepTemplateCount = wheelEntityStepParameterHandler.NumberOfSteps.ElementAt(i);

                // When an entity already has more steps than its template, the bound is negative
                // and the loop adds nothing.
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
            // An unknown entity is skipped without effect. An existing step is overwritten through
            // Set, and any other step index goes to List.Insert, so a stepIndex equal to the step
            // count appends.
            if (!DoesEntityIndexExist(entityIndex))
                return;

            if (DoesStepIndexExist(entityIndex, stepIndex))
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

        internal void Resize(int newSize, T value)
        {
            Utils.Resize(Values, newSize);

            for (int i = 0; i < Values.Count(); i++)
            {
                if (Values[i].Count == 0)
                {
                    // Each empty entity receives its own copy made with Create and Assign, so the
                    // filled entities do not share the value object.
                    T copy = (T)new T().Create(value);
                    copy.Assign(value);
                    InsertValue(i, 0, copy);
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
                // Copies value's fields into the stored object instead of replacing it, so
                // references already held to that cell see the change.
                Values[entityIndex][stepIndex].Assign(value);
            }
        }

        internal T Get(int entityIndex, int stepIndex)
        {
            // Does no bounds check; the three-argument overload returns defaultValue for a missing
            // cell instead.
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
            if (!Utils.InRange(entityIndex, 0, this.Values.Count))
            {
                return false;
            }

            return true;
        }

        internal bool DoesStepIndexExist(int entityIndex, int stepIndex)
        {
            if (!DoesEntityIndexExist(entityIndex))
                return false;

            if (!Utils.InRange(stepIndex, 0, Values.ElementAt(entityIndex).Count))
            {
                return false;
            }

            return true;
        }
    }
}
