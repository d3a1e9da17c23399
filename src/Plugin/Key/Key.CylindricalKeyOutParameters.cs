/*
 * Fills a KeyOutParameters object with 2D profile points, corner radii and extrusion depths for a
 * key of cylindrical section, choosing the geometry by KeyFormType. Types 1–3 and Types 4–6 each
 * build the same kinds of outline: a horizontal one in the z=0 plane, a closed vertical one in the
 * y=0 plane and a side one in the x=0 plane. An inner branch then adds an end-shape chain of top,
 * left, bottom and right point lists whose ends meet. Types 4–6 also size the vertical outline
 * from KeyHeight_kH and KeyPlanarOffset_kPO and set Bore1, and Type5 writes the class field
 * MiddleDiameter. Points are only appended and never cleared, so a second call on the same object
 * adds a second copy of every outline.
 */
using System;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;

using TFlex.Gears.Plugin;
using TFlex.Model.Model3D.Geometry;



namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Класс шпонки
    /// </summary>
    partial class Key
    {
        /// <summary>
        /// Рассчет внешних параметров шпонки цилиндрического сечения
        /// </summary>
        /// <param name="KeyOutParameters">Класс выходных параметров</param>
        void CalculationCylindricalKeyOutParameters(KeyOutParameters KeyOutParameters)
        {
            // The switch has no default branch, so a KeyFormType outside the six listed adds no
            // points and only reaches the IsTangentialKeyJoint assignment after the switch.
            switch (KeyFormType)
            {
                //Для шпонок типов Type1, Type2, Type3
                case KeyFormType.Type1:
                case KeyFormType.Type2:
                // Type1, Type2 and Type3 fall into one block that builds the common outlines. The
                // if/else chain near the end of the block then picks the type-specific end shape.
                case KeyFormType.Type3:
                    {
                        /* В переменных HoriziontalPlaneLeftSidePoints, HoriziontalPlaneRightSidePoints задаются координаты точек.
                        Основные параметры шпонки задаются при выдавливании полученных профилей в соответствии с указаниями
                        пункта инструкции TFlex 3D для шпонок */

                        // Для шпонки Type3 профили горизонтальной плоскости строятся на половину длины
                        double horizontalPlaneOffset = KeyFormType == KeyFormType.Type3 ? KeyLength_kL / 2 : KeyLength_kL / 4;

                        // Координаты первого профиля шпонки
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0));
                        // The left half walks from the centre line x=0 out to
                        // -horizontalPlaneOffset and back, across the full width kAW. Example with
                        // kL=40 and kAW=8 for Type1: (0,-4), (-10,-4), (-10,4), (0,4). For Type3
                        // the offset is 20 instead of 10.
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-horizontalPlaneOffset, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-horizontalPlaneOffset, KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0));
                        // The zero radius here contrasts with the side outline, which gets kAW/2
                        // further down.
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0;
                        // Координаты второго профиля шпонки
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0));
                        // The right half mirrors the left and runs in the opposite y order. It
                        // starts at (0, kAW/2), where the left half ended, and returns to (0,
                        // -kAW/2), where the left half began, so the two lists close one loop.
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(horizontalPlaneOffset, KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(horizontalPlaneOffset, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0;
                        // Параметры экструзии 2D профилей
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyAssemblyWidth_kAW;

                        //Задание координат профилей и параметров их экструзии по координатам в соответствии с указаниями инструкции
                        // Координаты третьего профиля шпонки
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                        // The vertical outline lies in the y=0 plane, starts and ends at the
                        // origin, and splits its right edge at quarter steps. In this group those
                        // steps scale with kAW, not KeyHeight_kH. Example with kL=40 and kAW=8:
                        // (0,0), (20,0), (20,2), (20,4), (20,6), (20,8), (-20,8), (-20,0),
                        // (-10,0), (0,0).
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyAssemblyWidth_kAW * 0.25));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyAssemblyWidth_kAW * 0.5));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyAssemblyWidth_kAW * 0.75));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyAssemblyWidth_kAW));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyAssemblyWidth_kAW));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, 0));
                        // The bottom edge returns to the origin through an extra point at -kL/4.
                        // It ends on the same point the list began with.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-KeyLength_kL / 4 , 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                        // Параметры экструзии 2D профилей
                        KeyOutParameters.VerticalPlaneExtrusionValue = KeyAssemblyWidth_kAW;
                        // Координаты четвертого профиля шпонки
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                        // The side outline lies in the x=0 plane. This left half goes from the
                        // axis out to y=-kAW/2, up to z=kAW and back to the axis, so the outline
                        // is kAW wide and kAW high.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyAssemblyWidth_kAW));
                        // Координаты пятого профиля шпонки
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyAssemblyWidth_kAW));
                        // The right half starts at (0,0,kAW), where the left half stopped, and
                        // ends at the origin, where the left half started, closing the side
                        // outline. Its radius is set to kAW/2, half of that width.
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));
                        // Скругление профиля "облака"
                        KeyOutParameters.LeftSidePlaneRadius = KeyAssemblyWidth_kAW / 2;
                        // Параметры экструзии 2D профилей
                        KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL;

                        //Для шпонки типов Type1, Type2, Type3
                        // Координаты профиля "продолговатой дырки" для вытянутых шпонок с граненым верхним контуром шпонки (Type1)
                        if (KeyFormType == KeyFormType.Type1)
                        {
                            // In this group only Type1 sets the reverse extrusion depth. Types 4–6
                            // set it for every type in their block.
                            KeyOutParameters.LeftSidePlaneReverseExtrusionValue = KeyLength_kL;

                            // Координаты шестого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The end-shape chain is built in the order top, left, bottom, right.
                            // The first point of each list equals the last point of the one
                            // before, and the right list ends where the top list starts. The top
                            // edge runs at z=kH/2 from +kL/2 to -kL/2.
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));

                            // Координаты седьмого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The factor reduces to 0.5 - 1/(2+√3), about 0.232. For kH=10 this
                            // point sits at z≈2.32 on the left end.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH * (0.5 - 1 / (Math.Sqrt(3) * (2 / Math.Sqrt(3) + 1)))));
                            // The x offset factor 1-√3/2 is about 0.134. With kL=40 and kAW=8 the
                            // left list ends at (-18.93, 0, 0). The arc radius set right after is
                            // kAW, the same value scaled here.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW * (1 - Math.Sqrt(3) / 2), 0, 0));
                            // Скругление профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftRadius = KeyAssemblyWidth_kAW;

                            // Координаты восьмого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW * (1 - Math.Sqrt(3) / 2), 0, 0));
                            // The bottom edge stops KeyFacetValue short of the right end, where
                            // the right chamfer begins.
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyFacetValue, 0, 0));

                            // Координаты девятого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyFacetValue, 0, 0));
                            // The chamfer rises to KeyFacetValue·tan(15°), about
                            // 0.268·KeyFacetValue. With KeyFacetValue=2 that is about 0.536, and
                            // the edge then goes straight up to kH/2.
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;
                        }
                        // Координаты профиля "продолговатой дырки" для вытянутых шпонок граненым нижним контуром шпонки (Type2)
                        else if (KeyFormType == KeyFormType.Type2)
                        {
                            // Координаты шестого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // Type2 uses the same top edge as Type1. Only its left end differs.
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));

                            // Координаты семнадцатого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The left end mirrors the right chamfer: it drops to
                            // KeyFacetValue·tan(15°) and runs to (-kL/2+KeyFacetValue, 0). Its
                            // radius is zero, unlike the arc of Type1.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyFacetValue, 0, 0));
                            // Скругление профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftRadius = 0;

                            // Координаты восемнадцатого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyFacetValue, 0, 0));
                            // The bottom spans between the two chamfer feet, so its length is kL -
                            // 2·KeyFacetValue. For kL=40 and KeyFacetValue=2 that is 36.
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyFacetValue, 0, 0));

                            // Координаты девятого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyFacetValue, 0, 0));
                            // This right chamfer is identical to the one in Type1.
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;
                        }
                        // Координаты профиля "продолговатой дырки" для вытянутых шпонок с цилиндрическими нижним и верхним контурами шпонки (Type3)
                        else if (KeyFormType == KeyFormType.Type3)
                        {
                            // Координаты десятого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // Type3 has no chamfers or arcs: the chain is a plain rectangle kL
                            // long and kH/2 high.
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));

                            // Координаты одиннадцатого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The kH/4 midpoint splits the end edge into two equal collinear
                            // segments. The right end does the same below.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 4));
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, 0));
                            // Скругление профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftRadius = 0;

                            // Координаты двенадцатого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, 0));
                            // The bottom runs the full length from -kL/2 to +kL/2 because no
                            // chamfer shortens it.
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, 0));

                            // Координаты тринадцатого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, 0));
                            // The right end mirrors the left, going up from z=0 through kH/4 to
                            // the top edge.
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 4));
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;
                        }

                        // Control leaves the switch here, so the group for Types 4–6 is not
                        // reached.
                        break;
                    }

                //Для шпонки типов Type4, Type5, Type6
                case KeyFormType.Type4:
                case KeyFormType.Type5:
                // Types 4–6 share this block. Unlike the first group, every type here gets the
                // reverse extrusion depth and a threaded bore.
                case KeyFormType.Type6:
                    {
                        /* В переменных HoriziontalPlaneLeftSidePoints, HoriziontalPlaneRightSidePoints задаются координаты точек.
                        Основные параметры шпонки задаются при выдавливании полученных профилей в соответствии с указаниями
                        пункта инструкции TFlex 3D для шпонок */

                        // Координаты первого профиля шпонки
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0));
                        // The horizontal offset is kL/4 for all three types in this group; there
                        // is no Type3-style half-length variant.
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-KeyLength_kL / 4, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(-KeyLength_kL / 4, KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0;

                        // Координаты второго профиля шпонки
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0));
                        // As in the first group, the right half starts and ends where the left
                        // half ended and began, closing one loop.
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(KeyLength_kL / 4, KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(KeyLength_kL / 4, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0;

                        // Параметры экструзии 2D профилей
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyAssemblyWidth_kAW;

                        // Координаты третьего профиля шпонки
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, 0));
                        // Here the quarter steps scale with KeyHeight_kH. The top corner is
                        // KeyHeight_kH - KeyPlanarOffset_kPO. Example with kH=10 and kPO=1:
                        // right-edge z values 0, 2.5, 5, 7.5, 9, and the top edge runs at z=9.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.25));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.5));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.75));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH - KeyPlanarOffset_kPO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH - KeyPlanarOffset_kPO));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, 0));
                        // The bottom edge returns to the origin through -kL/4, matching the first
                        // group.
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(-KeyLength_kL / 4, 0, 0));
                        KeyOutParameters.VerticalPlanePoints.Add(new PipePathPoint(0, 0, 0));
                        // Параметры экструзии 2D профилей
                        KeyOutParameters.VerticalPlaneExtrusionValue = KeyAssemblyWidth_kAW;
                        // Координаты четвертого профиля шпонки
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, 0));
                        // The side outline is the same as in the first group and still uses kAW
                        // for its height, not KeyHeight_kH.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW));
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(new PipePathPoint(0, 0, KeyAssemblyWidth_kAW));
                        // Координаты пятого профиля шпонки
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, KeyAssemblyWidth_kAW));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0));
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(new PipePathPoint(0, 0, 0));
                        // Скругление профиля "облака"
                        KeyOutParameters.LeftSidePlaneRadius = KeyAssemblyWidth_kAW / 2;
                        // Параметры экструзии 2D профилей
                        KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL;
                        // The reverse extrusion depth matches the forward depth kL and is set
                        // before any per-type branch.
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = KeyLength_kL;

                        // Координаты профиля "продолговатой дырки" для вытянутых шпонок с фасками на верхних углах (Type4)
                        if (KeyFormType == KeyFormType.Type4)
                        {
                            // Координаты шестого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The top edge is the same as in the first group. The chain order and
                            // closure rule also hold here.
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));

                            // Координаты двадцать первого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // This chamfer point and the following chamfer foot both go to the
                            // left list, so the left profile here has three points and meets the
                            // bottom profile at the chamfer foot.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2 , 0, KeyFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyFacetValue, 0, 0));
                            // Скругление профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftRadius = 0;

                            // Координаты двадцать второго профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyFacetValue, 0, 0));
                            // The bottom gets an extra point at the origin, splitting it into two
                            // segments. The left foot uses KeyFacetValue and the right uses
                            // KeyOppositeFacetValue, so the ends can differ. Example with kL=40,
                            // KeyFacetValue=2 and KeyOppositeFacetValue=3: (-18,0), (0,0), (17,0).
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, 0, 0));
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyOppositeFacetValue, 0, 0));

                            // Координаты двадцать третьего профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyOppositeFacetValue, 0, 0));
                            // The right chamfer height uses KeyOppositeFacetValue. For a value of
                            // 3 it is 3·tan(15°)≈0.804.
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyOppositeFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // After this radius, Bore1 is placed at (kL/2, 0, kH/2), where the
                            // right and top lists meet, with direction (-1,0,0) along the key
                            // length. Its diameter, depths and bolt-head sizes come from the class
                            // fields; the other arguments are literals.
                            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;

                            // Координаты резьбового отверстия шпоночного материала
                            KeyOutParameters.Bore1 = new ThreadedBore(new Point3D(KeyLength_kL / 2, 0, KeyHeight_kH / 2), new TFlex.Model.Model3D.Geometry.Direction(-1, 0, 0), 2, KeyThreadedBoreDiameter_kTBD, KeyBlindBoreHeight_kBBH, KeyThreadedBoreThreadLength_kTBTL, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, true, false, false, 120);
                        }
                        // Координаты профиля "продолговатой дырки" для вытянутых шпонок с фасками на верхних углах (Type5)
                        else if (KeyFormType == KeyFormType.Type5)
                        {
                            // Координаты шестого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The top edge is the same as in Type4.
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));

                            // Координаты двадцать четвертого профиля шпонки
                            MiddleDiameter = KeyHeight_kH - 2 * CommonCommands.GetCircleLineIntersectionYValue(KeyHeight_kH, KeyFacetValue);
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The point is the Type1 arc midpoint on the scaled diameter, lifted
                            // by y. With MiddleDiameter=8 and y=1: 8·0.232+1 ≈ 2.86.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, MiddleDiameter * (0.5 - 1 / (Math.Sqrt(3) * (2 / Math.Sqrt(3) + 1))) + CommonCommands.GetCircleLineIntersectionYValue(KeyHeight_kH, KeyFacetValue)));
                            // The arc ends at x = -kL/2 + MiddleDiameter·0.134 and z = (kH -
                            // MiddleDiameter)/2, which equals y. With kL=40, MiddleDiameter=8 and
                            // kH=10 the point is (-18.93, 0, 1). The radius set after this is kAW,
                            // not MiddleDiameter.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + MiddleDiameter * (1 - Math.Sqrt(3) / 2), 0, (KeyHeight_kH - MiddleDiameter) / 2));
                            // Скругление профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftRadius = KeyAssemblyWidth_kAW;

                            // Координаты двадцать пятого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + MiddleDiameter * (1 - Math.Sqrt(3) / 2), 0, (KeyHeight_kH - MiddleDiameter) / 2));
                            // The bottom list starts at the raised arc end and drops to the left
                            // foot at -kL/2+KeyFacetValue. It then passes the origin and ends at
                            // the right chamfer start, so it has four points and its first segment
                            // is slanted.
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyFacetValue, 0, 0));
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, 0, 0));
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyOppositeFacetValue, 0, 0));

                            // Координаты двадцать шестого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyOppositeFacetValue, 0, 0));
                            // The right chamfer is the same as in Type4, using
                            // KeyOppositeFacetValue.
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyOppositeFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The bore that follows uses the same arguments as in Type4.
                            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;

                            // Координаты резьбового отверстия шпоночного материала
                            KeyOutParameters.Bore1 = new ThreadedBore(new Point3D(KeyLength_kL / 2, 0, KeyHeight_kH / 2), new TFlex.Model.Model3D.Geometry.Direction(-1, 0, 0), 2, KeyThreadedBoreDiameter_kTBD, KeyBlindBoreHeight_kBBH, KeyThreadedBoreThreadLength_kTBTL, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, true, false, false, 120);
                        }
                        // Координаты профиля "продолговатой дырки" для вытянутых шпонок с фасками верхних углов на двусторонней шпонке (Type6)
                        else if (KeyFormType == KeyFormType.Type6)
                        {
                            // Координаты шестого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The top edge is the same as in Type4 and Type5.
                            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));

                            // Координаты двадцать седьмого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // Type6 repeats the Type4 left end: the chamfer foot closes the
                            // left list.
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2, 0, KeyFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyFacetValue, 0, 0));
                            // Скругление профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneLeftRadius = 0;

                            // Координаты двадцать восьмого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 2 + KeyFacetValue, 0, 0));
                            // The bottom edge is identical to Type4, split at the origin between
                            // the two chamfer feet.
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(0, 0, 0));
                            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyOppositeFacetValue, 0, 0));

                            // Координаты двадцать девятого профиля шпонки
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2 - KeyOppositeFacetValue, 0, 0));
                            // The right chamfer is identical to Type4 and Type5.
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyOppositeFacetValue * Math.Tan(Utilities.ToRadians(15.0))));
                            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH / 2));
                            // The bore that follows uses the same arguments as in Type4 and Type5.
                            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;

                            // Координаты резьбового отверстия шпоночного материала
                            KeyOutParameters.Bore1 = new ThreadedBore(new Point3D(KeyLength_kL / 2, 0, KeyHeight_kH / 2), new TFlex.Model.Model3D.Geometry.Direction(-1, 0, 0), 2, KeyThreadedBoreDiameter_kTBD, KeyBlindBoreHeight_kBBH, KeyThreadedBoreThreadLength_kTBTL, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, true, false, false, 120);
                        }

                        // This ends the block for Types 4–6. No other case follows.
                        break;
                    }
            }

            // This runs after every path through the switch, including an unmatched KeyFormType,
            // so this method never leaves the flag true.
            KeyOutParameters.IsTangentialKeyJoint = false;
        }
    }
}
