using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Keyway fragment variant that positions the top operation with one fixed chain of transforms
    /// and mirrors copies about the XZ plane for tangential keys.
    /// </summary>
    class KeywayFragment : KeyJointFragment
    {
        /// <summary>
        /// Основное КСК для фрагмента ШПОНОЧНОГО СОЕДИНЕНИЯ
        /// НЕ предназначено для использования.
        /// Предназначено исключительно для кеширования основного КСК фрагмента по ходу копирования тел для бобышек, шпонок и т.п.
        /// </summary>
        PointsLCS RotationAxisLCS;

        public KeywayFragment(KeyOutParameters input) : base(input) { }

        /// <summary>
        /// Возвращает префикс для копируемого фрагмента этого типа
        /// </summary>
        protected override string PrototypeCopyPrefix
        {
            get
            {
                return Properties.Resources.IDS_KeyJoint_FragmentPrefix_Keyway;
            }
        }
        /// <summary>
        /// Редактирует фрагмент чертежа
        /// </summary>
        /// <returns>True в случае успеха, иначе - False</returns>
        public override bool EditFragmentDocument()
        {
            // The base result is checked here, so the steps below run only when the base edit
            // succeeds, as in the native variant.
            if (!base.EditFragmentDocument()) return false;
            if (Input == null) return false;
            if (!EditPipePaths()) return false;
            if (!EditHubBorePlanePath()) return false;
            if (!EditExtrudes()) return false;
            if (!EditBlend()) return false;
            if (!EditTranspose()) return false;
            return true;
        }
        /// <summary>
        /// Редактирование этапа транспонирования
        /// </summary>
        /// <returns>Удачно/неудачно</returns>
        protected override bool EditTranspose()
        {
            // Changes are applied first so GetTopOperation sees the operation built by the
            // previous editing steps.
            FragmentDocument.ApplyChanges();
            Operation operation = GetTopOperation();
            if (operation == null) return false;

            // Новое основное трансфотмирование
            operation.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transf = operation.Transformations.AddBaseTransfGroup();
            // The order matters: rotate about X, shift along Y and Z, then turn about Y (negated)
            // and Z; reordering moves the body to a different place.
            transf.AddRotateTransf(TransformationCoordinate.X,   Input.KeyXAxisRotation);
            transf.AddMoveTransf  (TransformationCoordinate.Y,   Input.KeyYAxisTranslation);
            transf.AddMoveTransf  (TransformationCoordinate.Z,   Input.KeyZAxisTranslation);
            transf.AddRotateTransf(TransformationCoordinate.Y, - Input.KeyYAxisRotation);
            transf.AddRotateTransf(TransformationCoordinate.Z,   Input.KeyZAxisRotation);

            // Копии тела в соответствии с углами
            if (RotationAxisLCS == null) CreateRotationAxis();
            // An empty angle list leaves only the main body, with no copies.
            foreach (double angle in Input.RotationAngles)
                CopyBodyByRotation(operation, angle, Input.IsTangentialKeyJoint);
            return true;
        }

        /// <summary>
        /// Builds the source LCS for tangential copies, turned about X by the negated keyway angle.
        /// </summary>
        protected void CreateRotationAxis()
        {
            RotationAxisLCS = new PointsLCS(FragmentDocument);
            RotationAxisLCS.SetUniqueName("RotationLCS");
            // Two consecutive Z switches are applied, leaving the axis layout as the PointsLCS
            // created it after two switches.
            RotationAxisLCS.SwitchAroundZ();
            RotationAxisLCS.SwitchAroundZ();
            RotationAxisLCS.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transf = RotationAxisLCS.Transformations.AddBaseTransfGroup();
            transf.AddRotateTransf(TransformationCoordinate.X, -Input.KeywayAngleOfRotation);
        }
        /// <summary>
        /// Редактирует копию тела на фрагменте чертежа
        /// </summary>
        /// <param name="body">Копируемое тело</param>
        /// <param name="angle">Угол поворота</param>
        /// <returns>True в случае успеха, иначе - False</returns>
        protected override bool CopyBodyByRotation(Operation body, double angle, bool isTangentialKeyway = false)
        {
            PointsLCS targetLCS = new PointsLCS(FragmentDocument);
            targetLCS.SwitchAroundZ();
            targetLCS.SwitchAroundZ();
            targetLCS.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transf = targetLCS.Transformations.AddBaseTransfGroup();
            // For a tangential key the keyway angle is added on top of the copy angle, matching
            // the source LCS that is already turned by that angle.
            if(isTangentialKeyway)
                transf.AddRotateTransf(TransformationCoordinate.X, -angle - Input.KeywayAngleOfRotation);
            else
                transf.AddRotateTransf(TransformationCoordinate.X, -angle);
            CopyOperation2 copyBody = new CopyOperation2(FragmentDocument);
            // Reference mode keeps each copy linked to the source body, so later edits to the body
            // show up in the copies.
            copyBody.CopyMode = CopyBaseOperation2.Mode.Reference;
            copyBody.Operations.Add(body);
            if (isTangentialKeyway)
            {
                // Tangential copies come from the rotation LCS and are mirrored about XZ to give
                // the opposite-hand key.
                copyBody.SourceLCS = RotationAxisLCS;
                copyBody.Symmetry = CopyOperation2.SymmetryPlane.XZ;
            }
            else
                copyBody.SourceLCS = FragmentDocument.GetObjectByAttribute<LCS>(MainLCSAttribName);
            copyBody.TargetLCS = targetLCS;
            return true;
        }
    }
}
