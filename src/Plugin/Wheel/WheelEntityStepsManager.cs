/*
 * Tracks a wheel entity's steps as ordered groups, one StepUnit list per entity index, where each
 * unit's Index is its position counted across all groups and its Id comes from GetFreeId. The add
 * and remove methods change the lists and then call IncreaseIndexes or DecreaseIndexes, so the
 * positions of all later units stay consecutive; GetNumberOfIndexesBeforeUnit gives the position
 * of a new unit. Lookups translate between the two schemes: GetConsequtiveIndex goes from entity
 * and step to position, and GetStepUnit goes back again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    public class WheelEntityStepsManager
    {
        public WheelEntity WheelEntity { get; set; } = WheelEntity.Hub;
        public EntitySide WheelEntitySide { get; set; }
        public List<List<StepUnit>> ConsecutiveSteps { get; set; } = new List<List<StepUnit>>();

        /// <summary>
        /// StepManipulation also shifts the units of the start entity from the given step on;
        /// EntityManipulation leaves that entity alone and shifts only later entities.
        /// </summary>
        public enum IndexesChangeMode
        {
            StepManipulation,
            EntityManipulation,
        }

        public WheelEntityStepsManager()
        {

        }

        public WheelEntityStepsManager(WheelEntity wheelEntity, EntitySide wheelEntitySide)
        {
            WheelEntity = wheelEntity;
            WheelEntitySide = wheelEntitySide;
        }

        /// <summary>
        /// Builds a new array of per-entity step counts on every read.
        /// </summary>
        internal int[] ParameterCount
        {
            get 
            {
                return GetParametersCount();
            }
        }

        private int[] GetParametersCount()
        {
            int[] steps = new int[ConsecutiveSteps.Count];

            for (int i = 0; i < ConsecutiveSteps.Count; i++)
            {
                steps[i] = ConsecutiveSteps[i].Count;
            }

            return steps;
        }

        internal void AddStep(int entityIndex, int stepIndex)
        {
            //если сущности не существует, прерываем дальнейшие шаги, т.к. добавить шаг в несуществующую сущность мы не сможем
            if (!DoesEntityExist(entityIndex))
                return;

            //добавление шага может происходить в 3 случаях
            //1)В начало сущности добавить шаг можно если индекс передан равный или меньше 0
            if (stepIndex <= 0)
            {
                // The -1 here and the +1 below cancel, so the new unit's position is the number of
                // units in all earlier entities.
                int id = this.GetNumberOfIndexesBeforeUnit(entityIndex, 0) - 1;

                ConsecutiveSteps[entityIndex].Insert(0, new StepUnit(id + 1, this.GetFreeId()));

                // Starting at 1 shifts only the steps after the inserted one, along with all later
                // parts.
                this.IncreaseIndexes(entityIndex, 1, 1, IndexesChangeMode.StepManipulation);

                return;
            }

            //2)если индекс указан внутри количества элементов сущности, то добавим шаг в уже существующий список
            if (stepIndex < ConsecutiveSteps[entityIndex].Count)
            {
                // Example: with entity counts [2,3], AddStep(1,1) gives the new unit position
                // 2+1=3; the shift below then moves entity 1's steps from index 2 on, and every
                // later entity, up by one.
                int id = this.GetNumberOfIndexesBeforeUnit(entityIndex, stepIndex) - 1;

                ConsecutiveSteps[entityIndex].Insert(stepIndex, new StepUnit(id + 1, this.GetFreeId()));

                this.IncreaseIndexes(entityIndex, stepIndex + 1, 1, WheelEntityStepsManager.IndexesChangeMode.StepManipulation);

                return;
            }

            //3)Если же указанный индекс больше чем количество шагов 
            int __id = this.GetNumberOfIndexesBeforeUnit(entityIndex, ConsecutiveSteps[entityIndex].Count) - 1;

            ConsecutiveSteps[entityIndex].Add(new StepUnit(__id + 1, this.GetFreeId()));

            this.IncreaseIndexes(entityIndex, stepIndex + 1, 1, IndexesChangeMode.StepManipulation);
        }

        internal void AddEntity(int entityIndex)
        {
            //аналогичные случаи
            if (entityIndex <= 0)
            {
                ConsecutiveSteps.Insert(0, new List<StepUnit>());

                // entityIndex may be negative here, but the new part is always at 0.
                AddStep(0, 0);

                return;
            }

            if (entityIndex < ConsecutiveSteps.Count)
            {
                ConsecutiveSteps.Insert(entityIndex, new List<StepUnit>());

                // A new entity in the middle starts with one unit placed after all earlier units;
                // EntityManipulation then shifts only the entities behind it by one.
                int id = this.GetNumberOfIndexesBeforeUnit(entityIndex, 0) - 1;

                ConsecutiveSteps[entityIndex].Add(new StepUnit(id + 1, this.GetFreeId()));

                this.IncreaseIndexes(entityIndex, 1, 1, WheelEntityStepsManager.IndexesChangeMode.EntityManipulation);

                return;
            }

            // Appending needs no shift because no unit follows the new one.
            int lastEntityIndex = ConsecutiveSteps.Count();

            ConsecutiveSteps.Add(new List<StepUnit>());

            int __id = this.GetNumberOfIndexesBeforeUnit(lastEntityIndex, 0) - 1;

            ConsecutiveSteps[lastEntityIndex].Add(new StepUnit(__id + 1, this.GetFreeId()));
        }

        internal void RemoveStep(int entityIndex, int stepIndex)
        {
            if (!DoesEntityExist(entityIndex))
                return;

            // Out-of-range step indexes are ignored; after removal, DecreaseIndexes starts at
            // stepIndex because the former follower now sits there.
            if (Utils.InRange(stepIndex, 0, ConsecutiveSteps[entityIndex].Count))
            {
                ConsecutiveSteps[entityIndex].RemoveAt(stepIndex);

                DecreaseIndexes(entityIndex, stepIndex, 1, IndexesChangeMode.StepManipulation);
            }
        }

        internal void RemoveEntity(int entityIndex)
        {
            if (Utils.InRange(entityIndex, 0, ConsecutiveSteps.Count))
            {
                // The removed entity's step count is how far every later unit's position must
                // fall.
                int numberSteps = ConsecutiveSteps.ElementAt(entityIndex).Count;

                // When entityIndex is 0, the start entity passed below is -1, which
                // EntityManipulation never indexes.
                ConsecutiveSteps.RemoveAt(entityIndex);

                // startStepIndex is ignored in EntityManipulation; parts from entityIndex on,
                // which now hold the former followers, are shifted.
                DecreaseIndexes(entityIndex - 1, 0, numberSteps, WheelEntityStepsManager.IndexesChangeMode.EntityManipulation);
            }
        }

        /// <summary>
        /// Возвращает последовательный индекс шага
        /// </summary>
        internal int GetConsequtiveIndex(int entityIndex, int stepIndex)
        {
            if (!DoesUnitExist(entityIndex, stepIndex))
                return -1;

            return ConsecutiveSteps.ElementAt(entityIndex).ElementAt(stepIndex).Index;
        }

        /// <summary>
        /// Существует ли шаг с переденными индексами сущности и шага
        /// </summary>
        internal bool DoesUnitExist(int entityIndex, int stepIndex)
        {
            if (!DoesEntityExist(entityIndex))
                return false;

            if(!Utils.InRange(stepIndex, 0, ConsecutiveSteps.ElementAt(entityIndex).Count))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Существует ли передаваемая сущность
        /// </summary>
        internal bool DoesEntityExist(int entityIndex)
        {
            if (!Utils.InRange(entityIndex, 0, ConsecutiveSteps.Count))
                return false;

            return true;
        }

        /// <summary>
        /// Возвращает шаг по переденному его последовательному индексу
        /// </summary>
        internal StepUnit GetStepUnit(int consecutiveIndex)
        {
            // Scans every unit in order and returns the first match, or null when no unit holds
            // that position.
            foreach (var entity in ConsecutiveSteps)
            {
                foreach (var step in entity)
                {
                    if (step.Index == consecutiveIndex)
                        return step;
                }
            }
            return null;
        }

        /// <summary>
        /// Возвращает количество шагов принадлежащих сущности
        /// </summary>
        internal int NumberOfSteps(int entityIndex)
        {
            if (!DoesEntityExist(entityIndex))
                return 0;

            return ConsecutiveSteps.ElementAt(entityIndex).Count();
        }

        /// <summary>
        /// Приращение последовательных индексов
        /// </summary>
        internal void IncreaseIndexes(int startEntityIndex, int startStepIndex, int numberOfSteps, IndexesChangeMode mode)
        {
            if(mode == IndexesChangeMode.StepManipulation)
            {
                // In StepManipulation mode startEntityIndex must name an existing entity, since
                // ElementAt is called on it.
                for(int i = startStepIndex; i < ConsecutiveSteps.ElementAt(startEntityIndex).Count; i++)
                {
                    ConsecutiveSteps[startEntityIndex][i].Index = ConsecutiveSteps[startEntityIndex][i].Index + numberOfSteps;
                }
            }

            // Both modes move every unit of every entity after startEntityIndex by numberOfSteps.
            for(int i = startEntityIndex + 1; i < ConsecutiveSteps.Count; i++)
            {
                for(int k = 0; k < ConsecutiveSteps.ElementAt(i).Count; k++)
                {
                    ConsecutiveSteps[i][k].Index = ConsecutiveSteps[i][k].Index + numberOfSteps;
                }
            }
        }

        /// <summary>
        /// Уменьшение последовательных индексов
        /// </summary>
        internal void DecreaseIndexes(int startEntityIndex, int startStepIndex, int numberOfSteps, IndexesChangeMode mode)
        {
            if (mode == IndexesChangeMode.StepManipulation)
            {
                // Mirror of IncreaseIndexes, subtracting numberOfSteps.
                for (int i = startStepIndex; i < ConsecutiveSteps.ElementAt(startEntityIndex).Count; i++)
                {
                    ConsecutiveSteps[startEntityIndex][i].Index = ConsecutiveSteps[startEntityIndex][i].Index - numberOfSteps;
                }
            }

            for (int i = startEntityIndex + 1; i < ConsecutiveSteps.Count; i++)
            {
                for (int k = 0; k < ConsecutiveSteps.ElementAt(i).Count; k++)
                {
                    ConsecutiveSteps[i][k].Index = ConsecutiveSteps[i][k].Index - numberOfSteps;
                }
            }
        }

        internal int GetFreeId()
        {
            // Finds the smallest non-negative id that no unit uses; each time cnt is found, the
            // scan restarts with cnt+1. Example: ids 0, 2, 1 step cnt through 0, 1, 2 and return
            // 3, while ids 0 and 2 return 1.
            int cnt = 0;
            bool exist = true;
            while (exist)
            {
                exist = false;
                foreach (var entity in ConsecutiveSteps)
                {
                    // After a hit in the inner loop, this stops the outer loop so the while
                    // restarts the scan from the first entity.
                    if (exist == true)
                        break;
                    foreach (var step in entity)
                    {
                        if (step.Id == cnt)
                        {
                            cnt++;
                            exist = true;
                            break;
                        }
                    }
                }
            }
            return cnt;
        }

        internal int GetNumberOfIndexesBeforeUnit(int entityIndex, int stepIndex)
        {
            // Sums the step counts of the entities before entityIndex and adds stepIndex, which
            // need not lie within that entity. Example: counts [2,3] with (1,1) give 3.
            // entityIndex must not exceed the entity count.
            int num = 0;

            for(int i = 0; i < entityIndex; i++)
            {
                num = num + ConsecutiveSteps.ElementAt(i).Count();
            }

            num = num + stepIndex;

            return num;
        }

        internal void Assign(WheelEntityStepsManager other)
        {
            this.WheelEntity = other.WheelEntity;
            this.WheelEntitySide = other.WheelEntitySide;
            // Only the outer list is new; the inner lists and StepUnit objects are the ones other
            // holds, so adding, removing or renumbering steps inside an existing entity through
            // either manager also changes the other.
            this.ConsecutiveSteps = new List<List<StepUnit>>(other.ConsecutiveSteps);
        }
    }
}
