/*
 * Drives a slot-rim prototype fragment. Objects in the fragment document are found by fixed
 * attribute names, and their parameters are overwritten from the ExtrusionEntityOutParameters
 * taken from the generator input. SetElementsParameters runs the edits in a fixed chain after the
 * base class's own step and stops at the first one that reports failure. EditTranspose repeats the
 * slot another way: it copies the top body of the rotation operation around the X axis through
 * newly built coordinate systems. EditArray instead sets the step of a circular array operation.
 * Both split 360 degrees by NumberOfElements.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Контроллер прототипа обода колеса в виде прорезь
    /// </summary>
    internal class SlotGenerator : BaseGenerator
    {
        /// <summary>
        /// Система координат оси вращения
        /// </summary>
        private PointsLCS RotationAxisLCS = null;

        /// <summary>
        /// Параметры метода сопряжения
        /// </summary>
        readonly ExtrusionEntityOutParameters _input;

        
        /// <summary>
        /// Passes the prototype source path to BaseGenerator and keeps only the extrusion and
        /// rotation parameter set from the input, which every Edit method reads through _input.
        /// </summary>
        public SlotGenerator(GeneratorInput.Slot input) 
            : base(input.PrototypeSourcePath)
        {
            _input = input.Input;
        }


        /// <summary>
        /// Атрибут пути вытягивания
        /// </summary>
        const string ExtrusionPathAttributeName = "TFGearPlugin_SlotPrototype_ExtrusionEntitySectionPathway";


        /// <summary>
        /// Атрибут вытягивания
        /// </summary>
        const string ExtrusionAttributeName = "TFGearPlugin_SlotPrototype_ExtrusionOper";


        /// <summary>
        /// Атрибут пути вращения
        /// </summary>
        const string RotationPathAttributeName = "TFGearPlugin_SlotPrototype_RotationEntitySectionPathway";


        /// <summary>
        /// Атрибут поворота
        /// </summary>
        const string RotationAttributeName = "TFGearPlugin_SlotPrototype_RotationOper";


        /// <summary>
        /// Атрибут Массива по вращению
        /// </summary>
        const string SlotArrayAttributeName = "TFGearPlugin_SlotPrototype_SlotArray";


        /// <summary>
        /// Атрибут Булевой операции 1
        /// </summary>
        const string SlotBoolean1AttributeName = "TFGearPlugin_SlotPrototype_SlotBoolean1";


        /// <summary>
        /// Атрибут оси вращения
        /// </summary>
        const string RotationAxisAttributeName = "TFGearPlugin_SlotPrototype_RotationAxis";


        /// <summary>
        /// Атрибут Основной локальной системы координат
        /// </summary>
        const string MainLCSAttribName = "TFlexGearPlugin_SlotPrototypeMainLCS";

        /// <summary>
        /// Заполняет параметрические операции
        /// </summary>
        /// <returns></returns>
        protected override bool SetElementsParameters()
        {
            // The base class's parameter step runs first; if it fails, none of the slot objects is
            // touched.
            if (!base.SetElementsParameters())
            {
                return false;
            }

            //Путь вытягивания
            if (!EditExtrusionPath())
            {
                // Each step returns false as soon as its attributed object is missing or its edit
                // fails, so the later steps are skipped while edits already made stay in the
                // document.
                return false;
            }

            //Вытягивание
            if (!EditExtrusion())
            {
                return false;
            }

            //Путь вращения
            if (!EditRotationPath())
            {
                return false;
            }

            //Вращение
            if (!EditRotation())
            {
                return false;
            }

            //Булева операция 1
            if (!EditBoolean1())
            {
                return false;
            }

            //Массив (по вращению)
            if (!EditArray())
            {
                return false;
            }

            // Reached only when all six edits have succeeded.
            return true;
        }

        /// <summary>
        /// Возвращает последнюю операцию
        /// </summary>
        /// <returns></returns>
        protected Operation GetTopOperation()
        {
            // The top operation of the rotation's body is the last operation applied to that body,
            // and EditTranspose uses it as the shape to copy.
            var r = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);

            return r.Body.TopOperation;
        }
       


        /// <summary>
        /// Создает ось вращения
        /// </summary>
        protected void CreateRotationAxis()
        {
            //создадим ось вращения
            RotationAxisLCS = new PointsLCS(FragmentDocument);
            RotationAxisLCS.SetUniqueName("RotationLCS");

            RotationAxisLCS.SwitchAroundZ();
            RotationAxisLCS.SwitchAroundZ(); //Чтобы ось была по Z только
        }

        /// <summary>
        /// Копирует тело поворотом
        /// </summary>
        /// <param name="body">Тело</param>
        /// <param name="angle">Угол</param>
        protected bool CopyBodyByRotation(
            Operation body,
            double angle)
        {
            //создадим другую систему координат и положим поворот в неё
            PointsLCS targetLCS = new PointsLCS(FragmentDocument);

            //Удаление всех созданных групп
            targetLCS.Transformations.DeleteAllBaseTransfGroups();
            //Добавление трансформаций
            targetLCS.Transformations.AddBaseTransfGroup().AddRotateTransf(TransformationCoordinate.X, -angle);
            

            // The copy maps body from the main attributed LCS onto targetLCS, so each copy is
            // turned by the target's rotation relative to the original; for example, angle 90
            // gives a target rotated by -90 degrees about X.
            CopyOperation2 copy2 = new CopyOperation2(FragmentDocument);

            copy2.Operations.Add(body);
            copy2.SourceLCS = FragmentDocument.GetObjectByAttribute<LCS>(MainLCSAttribName);
            copy2.TargetLCS = targetLCS;

            return true;
        }
        

        /// <summary>
        /// Вытягивание
        /// </summary>
        bool EditExtrusion()
        {

            // Returns false if the prototype has no object with the extrusion attribute; otherwise
            // the forward and backward lengths are both replaced with new Parameter values.
            var entityOper = FragmentDocument.GetObjectByAttribute<ThickenExtrusion>(ExtrusionAttributeName);

            if (entityOper == null)
            {
                return false;
            }

            entityOper.ForwardLength = new Parameter(_input.ExtrusionEntitySectionExtrusionPositiveValue);
            entityOper.BackwardLength = new Parameter(_input.ExtrusionEntitySectionExtrusionNegativeValue);
           
            return true;
        }


        /// <summary>
        /// Поворот
        /// </summary>
        bool EditRotation()
        {
            //Вращение
            var rotationOper = FragmentDocument.GetObjectByAttribute<Rotation>(RotationAttributeName);

            if (rotationOper == null)
            {
                return false;
            }

            // Both the sweep angle and the start angle come straight from the rotation section
            // values in _input.
            rotationOper.Angle = new Parameter(_input.RotationEntitySectionRotationAngleValue);
            rotationOper.StartAngle = new Parameter(_input.RotationEntitySectionRotationStartAngle);

            return true;
        }


        /// <summary>
        /// Редактирует Булеву операцию 1
        /// </summary>
        /// <returns></returns>
        bool EditBoolean1()
        {
            var boolOperation = FragmentDocument.GetObjectByAttribute<BooleanOperation>(SlotBoolean1AttributeName);

            if (boolOperation == null)
            {
                return false;
            }

            // Maps the input's facet type one to one onto the boolean operation's edge fitting.
            // Any other FacetEdgeType value leaves the existing fitting unchanged, while
            // EdgeRadius below is set in every case.
            switch (_input.FacetEdgeType)
            {
                case FacetEdgeType.None:
                    boolOperation.EdgeFitting = BooleanOperation.FittingType.None;
                    break;
                case FacetEdgeType.Rounded:
                    boolOperation.EdgeFitting = BooleanOperation.FittingType.Rounded;
                    break;
                case FacetEdgeType.Chamfered:
                    boolOperation.EdgeFitting = BooleanOperation.FittingType.Chamfered;
                    break;
            }
            boolOperation.EdgeRadius = _input.FacetValue;

            return true;
        }

        /// <summary>
        /// Редактирует путь вытягивания
        /// </summary>
        bool EditExtrusionPath()
        {
            //Путь выдавливания
            var sectionPath = FragmentDocument.GetObjectByAttribute<PipePath3D>(ExtrusionPathAttributeName);
            // Each input section becomes one PipePathSegment holding that section's points, in
            // input order. PipePathEditor applies that sequence to the attributed path, and its
            // result is returned as this step's success.
            var newPath = _input.ExtrusionEntitySections.Select(it => new PipePathSegment { Points = it.Section });

            return new PipePathEditor(sectionPath).EditPath(newPath);
        }

        /// <summary>
        /// Редактирует путь вращения
        /// </summary>
        bool EditRotationPath()
        {
            //Путь вращения
            var sectionPath = FragmentDocument.GetObjectByAttribute<PipePath3D>(RotationPathAttributeName);
            // Same conversion as the extrusion path, but from RotationEntitySections onto the
            // rotation-path object.
            var newPath = _input.RotationEntitySections.Select(it => new PipePathSegment { Points = it.Section });

            return new PipePathEditor(sectionPath).EditPath(newPath);
        }

        

        protected bool EditTranspose()
        {
            // Changes are applied first so that the top operation read next reflects the
            // parameters just set.
            FragmentDocument.ApplyChanges();

            var body = GetTopOperation();

            if (body == null)
            {
                return false;
            }

            //Удаление скопированных тел
            bool DeleteCopies()
            {
                // Collects every PointsLCS in the fragment except the one carrying the main LCS
                // attribute, so target coordinate systems left by earlier calls are removed before
                // new copies are made.
                var originalBody = FragmentDocument.GetObjectByAttribute<PointsLCS>(MainLCSAttribName);

                var objArray = new ObjectArray();
                foreach (var obj in FragmentDocument.GetObjects().Where(it => it.GroupType == ObjectType.PointsLCS))
                {
                    if (obj == originalBody)
                        continue;

                    objArray.Add(obj);
                }

                return FragmentDocument.DeleteObjects(objArray, new DeleteOptions(true));
            }

            DeleteCopies();

            // The axis LCS is built only once per generator instance and is then kept in
            // RotationAxisLCS.
            if (RotationAxisLCS == null)
            {
                CreateRotationAxis();
            }

            double currAngle = 0;
            // N elements give N-1 copies at i*360/N degrees, because the body itself stands at 0.
            // With N = 4, copies go to 90, 180 and 270; N = 1 makes no copies.
            double stepAngle = 360.0 / _input.NumberOfElements;

            for (int i = 1; i < _input.NumberOfElements; i++)
            {
                currAngle = i * stepAngle;
                CopyBodyByRotation(body, currAngle);
            }

            return true;
        }

        /// <summary>
        /// Редактирует Массив операцию
        /// </summary>
        /// <returns></returns>
        bool EditArray()
        {
            // Returns false if the prototype lacks the attributed circular array.
            var arrayOper = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(SlotArrayAttributeName);

            if (arrayOper == null)
            {
                return false;
            }

            int numberOfElements = _input.NumberOfElements;

            arrayOper.RotateType = ArrayDirectionType.StepAngle;
            // The step is an even split of the full circle, so N = 6 gives 60 degrees between
            // instances.
            arrayOper.RotateStep = new Parameter(360.0 / numberOfElements);
            return true;
        }

    }
}
