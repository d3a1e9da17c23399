/*
 * Keeps a local coordinate system as a center point in millimetres, an axis direction and a
 * zero-angle direction. It is filled either from the shaft or hub data of an assembly info, or
 * from a points LCS. Once two instances are filled, GetDistanceTo gives a signed distance between
 * their centers and AreAxesCoDirected checks whether their axes point the same way. Assign copies
 * all nine components from another instance.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Класс для работы с данными в LCS, которые взаимодействуют с КШ
    /// (через данные из ShaftHubAssemblyInfo, полученные из TFLEX API).
    /// </summary>
    public class UsableLCSParams
    {
        /// <summary>
        /// Точка центра.
        /// </summary>
        public double CenterCoordinateX { get; set; }

        /// <summary>
        /// Точка центра.
        /// </summary>
        public double CenterCoordinateY { get; set; }

        /// <summary>
        /// Точка центра.
        /// </summary>
        public double CenterCoordinateZ { get; set; }

        /// <summary>
        /// Вектор направления оси.
        /// </summary>
        public double DirectionX { get; set; }

        /// <summary>
        /// Вектор направления оси.
        /// </summary>
        public double DirectionY { get; set; }

        /// <summary>
        /// Вектор направления оси.
        /// </summary>
        public double DirectionZ { get; set; }

        /// <summary>
        /// Вектор разворота 0 градуса вокруг заданного вектора направления.
        /// </summary>
        public double ZeroAngleDirectionX { get; set; }

        /// <summary>
        /// Вектор разворота 0 градуса вокруг заданного вектора направления.
        /// </summary>
        public double ZeroAngleDirectionY { get; set; }

        /// <summary>
        /// Вектор разворота 0 градуса вокруг заданного вектора направления.
        /// </summary>
        public double ZeroAngleDirectionZ { get; set; }

        /// <summary>
        /// Copies all nine values; other must not be null.
        /// </summary>
        public void Assign(UsableLCSParams other)
        {
            CenterCoordinateX = other.CenterCoordinateX;
            CenterCoordinateY = other.CenterCoordinateY;
            CenterCoordinateZ = other.CenterCoordinateZ;
            DirectionX = other.DirectionX;
            DirectionY = other.DirectionY;
            DirectionZ = other.DirectionZ;
            ZeroAngleDirectionX = other.ZeroAngleDirectionX;
            ZeroAngleDirectionY = other.ZeroAngleDirectionY;
            ZeroAngleDirectionZ = other.ZeroAngleDirectionZ;
        }
        
        /// <summary>
        /// Получение данных о LCS из TFLEX API.
        /// </summary>
        internal void GetNativeEntityData(ShaftHubAssemblyInfo info, KeywayEntity entity)
        {
            // The shaft branch reads ShaftLocal, and any other entity value reads HubLocal; both
            // fill the same nine values.
            if (entity == KeywayEntity.Shaft)
            {
                // Without local points the method returns early and every value keeps what it held
                // before, so a caller may read data left from an earlier fill.
                if (info.ShaftLocal.LocalPoints == null)
                    return;
                // Center coordinates are converted to millimetres, while the direction components
                // below are copied unchanged.
                CenterCoordinateX = info.ShaftLocal.LocalPoints.CenterPosition.X.ConvertToMilimeters();
                CenterCoordinateY = info.ShaftLocal.LocalPoints.CenterPosition.Y.ConvertToMilimeters();
                CenterCoordinateZ = info.ShaftLocal.LocalPoints.CenterPosition.Z.ConvertToMilimeters();
                DirectionX = info.ShaftLocal.LocalPoints.DirectionInto.X;
                DirectionY = info.ShaftLocal.LocalPoints.DirectionInto.Y;
                DirectionZ = info.ShaftLocal.LocalPoints.DirectionInto.Z;
                // The direction toward the edge point becomes the zero-angle reference.
                ZeroAngleDirectionX = info.ShaftLocal.LocalPoints.DirectionToEdgePoint.X;
                ZeroAngleDirectionY = info.ShaftLocal.LocalPoints.DirectionToEdgePoint.Y;
                ZeroAngleDirectionZ = info.ShaftLocal.LocalPoints.DirectionToEdgePoint.Z;
            }
            else
            {
                if (info.HubLocal.LocalPoints == null)
                    return;
                CenterCoordinateX = info.HubLocal.LocalPoints.CenterPosition.X.ConvertToMilimeters();
                CenterCoordinateY = info.HubLocal.LocalPoints.CenterPosition.Y.ConvertToMilimeters();
                CenterCoordinateZ = info.HubLocal.LocalPoints.CenterPosition.Z.ConvertToMilimeters();
                DirectionX = info.HubLocal.LocalPoints.DirectionInto.X;
                DirectionY = info.HubLocal.LocalPoints.DirectionInto.Y;
                DirectionZ = info.HubLocal.LocalPoints.DirectionInto.Z;
                ZeroAngleDirectionX = info.HubLocal.LocalPoints.DirectionToEdgePoint.X;
                ZeroAngleDirectionY = info.HubLocal.LocalPoints.DirectionToEdgePoint.Y;
                ZeroAngleDirectionZ = info.HubLocal.LocalPoints.DirectionToEdgePoint.Z;
            }
        }

        /// <summary>
        /// Takes the LCS origin as the center, its X direction as the axis and its Z direction as
        /// the zero-angle reference, converting only the origin to millimetres.
        /// </summary>
        internal void GetLCSData(PointsLCS pointsLCS)
        {
            CenterCoordinateX = pointsLCS.Geometry.Origin.X.ConvertToMilimeters();
            CenterCoordinateY = pointsLCS.Geometry.Origin.Y.ConvertToMilimeters();
            CenterCoordinateZ = pointsLCS.Geometry.Origin.Z.ConvertToMilimeters();
            DirectionX = pointsLCS.Geometry.DirectionX.X;
            DirectionY = pointsLCS.Geometry.DirectionX.Y;
            DirectionZ = pointsLCS.Geometry.DirectionX.Z;
            ZeroAngleDirectionX = pointsLCS.Geometry.DirectionZ.X;
            ZeroAngleDirectionY = pointsLCS.Geometry.DirectionZ.Y;
            ZeroAngleDirectionZ = pointsLCS.Geometry.DirectionZ.Z;
        }

        /// <summary>
        /// Returns the center distance, signed by which side of this axis the other center lies on,
        /// by comparing the distance before and after stepping this center one axis vector forward.
        /// </summary>
        internal double GetDistanceTo(UsableLCSParams otherLCS)
        {
            // A missing other LCS yields 0, the same result as coincident centers.
            if (otherLCS == null)
                return 0;

            var direction1 = new Direction(
                CenterCoordinateX - otherLCS.CenterCoordinateX,
                CenterCoordinateY - otherLCS.CenterCoordinateY,
                CenterCoordinateZ - otherLCS.CenterCoordinateZ);

            var direction2 = new Direction(
                CenterCoordinateX - otherLCS.CenterCoordinateX + DirectionX,
                CenterCoordinateY - otherLCS.CenterCoordinateY + DirectionY,
                CenterCoordinateZ - otherLCS.CenterCoordinateZ + DirectionZ);

            // Positive when the step brings this center closer, so the other center lies ahead
            // along the axis: this at the origin with axis (1,0,0) and other at (10,0,0) gives 10
            // and 9, so 10; other at (-10,0,0) gives 10 and 11, so -10; equal magnitudes give the
            // negative value.
            return direction1.Magnitude > direction2.Magnitude ? direction1.Magnitude : -direction1.Magnitude;
        }

        /// <summary>
        /// Only the axis directions are compared, after normalising both, so differing lengths do
        /// not matter but opposite axes return false; a null other also returns false.
        /// </summary>
        internal bool AreAxesCoDirected(UsableLCSParams otherLCS)
        {
            if (otherLCS == null)
                return false;

            var shaftLCSDirection = new Direction(DirectionX, DirectionY, DirectionZ);
            var hubLCSDirection = new Direction(otherLCS.DirectionX, otherLCS.DirectionY, otherLCS.DirectionZ);
            return shaftLCSDirection.NormalizedVector() == hubLCSDirection.NormalizedVector();
        }
    }
}
