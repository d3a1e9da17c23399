/*
 * Rebuilds the keyway body's placement in a fragment document and makes rotated reference copies
 * of it. EditFragmentDocument runs the base edit and each later step in order, stopping at the
 * first failure. The last step, EditTranspose, replaces the top operation's base transformation,
 * calls DeleteCopies, builds a fresh rotation-axis LCS and copies the body once per angle in
 * RotationAngles. Each copy maps the body from that axis LCS to a target LCS that repeats the axis
 * offset and adds a rotation about X, so the copies must come after CreateRotationAxis.
 */
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class KeywayNativeFragment : KeyJointFragment
    {
        /// <summary>
        /// Основное КСК для фрагмента ШПОНОЧНОГО СОЕДИНЕНИЯ
        /// НЕ предназначено для использования.
        /// Предназначено исключительно для кеширования основного КСК фрагмента по ходу копирования тел для бобышек, шпонок и т.п.
        /// </summary>
        PointsLCS RotationAxisLCS;

        public KeywayNativeFragment(KeyOutParameters input) : base(input) { }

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
            if (Input == null) return false;
            if (!base.EditFragmentDocument()) return false;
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
            Operation body = GetTopOperation();
            if (body == null) return false;

            // Новое основное трансфотмирование
            MainKeywayTransformation(body, Input.IsTangentialKeyJoint);

            // Удаление копий перед заполнением новыми
            DeleteCopies();

            // Создание оси вращения для копии тела
            CreateRotationAxis(Input.IsTangentialKeyJoint);

            // Копии тела в соответствии с углами
            foreach (double angle in Input.RotationAngles)
                 CopyBodyByRotation(body, angle, Input.IsTangentialKeyJoint);
            // Returns true once the top operation exists; the results of the individual copies are
            // not checked.
            return true;
        }
        /// <summary>
        /// Трансформация тела для ШПОНКИ
        /// </summary>
        protected void MainKeywayTransformation(Operation body, bool isTangentialKeyway = false)
        {
            // Earlier base groups are cleared, so a repeated edit replaces the transformation
            // instead of adding to it. A tangential keyway gets a rotation about X and moves along
            // Y and Z. Any other keyway gets a rotation about Y, with its angle negated, and a
            // rotation about Z.
            body.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transf = body.Transformations.AddBaseTransfGroup();
            if (isTangentialKeyway)
            {
                transf.AddRotateTransf(TransformationCoordinate.X, Input.KeyXAxisRotationForNativeFragment);
                transf.AddMoveTransf(TransformationCoordinate.Y, Input.KeyYAxisTranslationForNativeFragment);
                transf.AddMoveTransf(TransformationCoordinate.Z, Input.KeyZAxisTranslationForNativeFragment);
            }
            else
            {
                transf.AddRotateTransf(TransformationCoordinate.Y, -Input.KeyYAxisRotationForNativeFragment);
                transf.AddRotateTransf(TransformationCoordinate.Z, Input.KeyZAxisRotationForNativeFragment);
            }
        }

        protected void CreateRotationAxis(bool isTangentialKeyway = false)
        {
            RotationAxisLCS = new PointsLCS(FragmentDocument);
            RotationAxisLCS.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transf = RotationAxisLCS.Transformations.AddBaseTransfGroup();
            // For a tangential keyway the axis moves down Z by half the shaft diameter and along
            // Y. Otherwise it moves down Z by half the diameter plus the side-face offset when no
            // bore is made, or by LCSOffset when one is. Example: diameter 40 and offset 2 without
            // a bore give a Z move of -22.
            if (isTangentialKeyway)
            {
                transf.AddMoveTransf(TransformationCoordinate.Z, -Input.ShaftDiameter / 2);
                transf.AddMoveTransf(TransformationCoordinate.Y, Input.KeyYAxisTranslationForCentralLCS);
            }
            else if (!Input.IsBoreCreated)
                transf.AddMoveTransf(TransformationCoordinate.Z, -Input.ShaftDiameter / 2 - Input.KeywayOffsetFromSideFace);
            else
                transf.AddMoveTransf(TransformationCoordinate.Z, -Input.LCSOffset);
        }

        /// <summary>
        /// Редактирует копию тела на фрагменте чертежа
        /// </summary>
        /// <param name="body">Копируемое тело</param>
        /// <param name="angle">Угол поворота</param>
        /// <returns>True в случае успеха, иначе - False</returns>
        protected override bool CopyBodyByRotation(Operation body, double angle, bool isTangentialKeyway = false)
        {
            // Fails when CreateRotationAxis has not run.
            if (RotationAxisLCS == null) return false;
            PointsLCS targetLCS = new PointsLCS(FragmentDocument);
            targetLCS.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transf = targetLCS.Transformations.AddBaseTransfGroup();
            // The target repeats the axis offsets and then rotates by -angle about X, so the copy
            // is the body turned about that axis. For example, angle 90 gives the same Z move as
            // the axis followed by a -90 rotation.
            if (isTangentialKeyway)
            {
                transf.AddMoveTransf(TransformationCoordinate.Z, -Input.ShaftDiameter / 2);
                transf.AddMoveTransf(TransformationCoordinate.Y, Input.KeyYAxisTranslationForCentralLCS);
                transf.AddRotateTransf(TransformationCoordinate.X, -angle);
            }
            else
            {
                if (!Input.IsBoreCreated)
                    transf.AddMoveTransf(TransformationCoordinate.Z, -Input.ShaftDiameter / 2 - Input.KeywayOffsetFromSideFace);
                else
                    transf.AddMoveTransf(TransformationCoordinate.Z, -Input.LCSOffset);
                transf.AddRotateTransf(TransformationCoordinate.X, -angle);
            }

            CopyOperation2 copyBody = new CopyOperation2(FragmentDocument);
            copyBody.CopyMode = CopyBaseOperation2.Mode.Reference;
            copyBody.Operations.Add(body);
            // Tangential copies are also mirrored in the YZ plane; in both cases the source is the
            // rotation-axis LCS.
            if (isTangentialKeyway)
                copyBody.Symmetry = CopyOperation2.SymmetryPlane.YZ;
            copyBody.SourceLCS = RotationAxisLCS;
            copyBody.TargetLCS = targetLCS;
            return true;
        }
    }
}
