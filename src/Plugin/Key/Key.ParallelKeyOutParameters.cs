using System;
using TFlex.Model.Model3D.Geometry;
using Point = TFlex.Model.Model3D.Geometry.Point3D;
namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Класс, описывающий параметры, заполняемые пользователем для создания шпонки
    /// </summary>
    internal partial class Key
    {
        #region Методы

        /// <summary>
        /// Метод расчета выходных параметров параллельной шпонки
        /// </summary>
        /// <param name="KeyOutParameters">Элемент системы, описывающий параметры для выходных данных созданной геометрии</param>
        private void CalculationParallelKeyOutParameters(KeyOutParameters KeyOutParameters)
        {
            // Задаем плоскости горизонтальной ориентации
            switch (KeyFormType)
            {
                // Both ends rounded: each horizontal half-profile gets a radius of half the width,
                // and the edge routes below use arcs at both ends. With KeyAssemblyWidth_kAW = 10
                // and KeyLength_kL = 40, the straight edges run from x = -15 to 15 and are joined
                // by arcs between y = -5 and 5. Types 5, 7 and 8 share this whole outline and
                // differ only in the bores added further down.
                case KeyFormType.Type1:
                case KeyFormType.Type5:
                case KeyFormType.Type7:
                case KeyFormType.Type8:
                    {
                        // Первая точка линии сцепления первой плоскости первого типа
                        PipePathPoint StartHPLB = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления первой плоскости первого типа
                        PipePathPoint NextHPLB = new PipePathPoint(-KeyLength_kL / 2, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления первой плоскости первого типа
                        PipePathPoint NextJoiningPointHPLB = new PipePathPoint(-KeyLength_kL / 2, this.KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления первой плоскости первого типа
                        PipePathPoint EndHPLB = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие левую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(StartHPLB);
                        // The points trace the -X half as an open U shape. They start on the
                        // centre line at y = -w/2, go out to x = -L/2, cross to y = +w/2 and
                        // return to x = 0. With L = 40 and w = 10 the sequence is (0,-5),
                        // (-20,-5), (-20,5), (0,5), all at z = 0.
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextJoiningPointHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(EndHPLB);

                        // Задаем закругление
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = this.KeyAssemblyWidth_kAW / 2;

                        // Первая точка линии сцепления второй плоскости первого типа
                        PipePathPoint StartHPRB = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления второй плоскости первого типа
                        PipePathPoint NextHPRB = new PipePathPoint(KeyLength_kL / 2, this.KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления второй плоскости первого типа
                        PipePathPoint NextJoiningPointHPRB = new PipePathPoint(KeyLength_kL / 2, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления второй плоскости первого типа
                        PipePathPoint EndHPRB = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие правую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(StartHPRB);
                        // This is the mirror of the left half. It starts at y = +w/2, goes out to
                        // x = +L/2, crosses to y = -w/2 and returns to x = 0, so the two halves
                        // meet at the x = 0 plane. With L = 40 and w = 10 the sequence is (0,5),
                        // (20,5), (20,-5), (0,-5).
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextJoiningPointHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(EndHPRB);

                        // Задаем закругление
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = this.KeyAssemblyWidth_kAW / 2;

                        // Ширина горизонтальных плоскостей
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyHeight_kH;

                        // Задаем плоскости вертикальной ориентации
                        // Задаем точку линии сцепления вертикальной плоскости
                        PipePathPoint StartVPLB = new PipePathPoint(0, 0, 0);
                        // The vertical profile lies in the XZ plane at y = 0. It is a closed loop
                        // of ten points, L long and KeyHeight_kH high, that starts and ends at the
                        // origin. The +X end is split at quarter heights, so with H = 8 the points
                        // at x = L/2 sit at z = 0, 2, 4, 6 and 8.
                        PipePathPoint NextVPLB1 = new PipePathPoint(KeyLength_kL / 2, 0, 0);
                        PipePathPoint NextVPLB2 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.25);
                        PipePathPoint NextVPLB3 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.5);
                        PipePathPoint NextVPLB4 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.75);
                        PipePathPoint NextVPLB5 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH);
                        PipePathPoint NextVPLB6 = new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH);
                        PipePathPoint NextVPLB7 = new PipePathPoint(-KeyLength_kL / 2, 0, 0);
                        // On its way back to the origin, the bottom edge passes through x = -L/4,
                        // which is x = -10 for L = 40.
                        PipePathPoint NextVPLB8 = new PipePathPoint(-KeyLength_kL / 4, 0, 0);
                        PipePathPoint EndVPLB = new PipePathPoint(0, 0, 0);

                        // The order of these calls defines the loop, so it must follow the point
                        // sequence above. The first and last entries are both the origin, which
                        // brings the contour back to its start.
                        KeyOutParameters.VerticalPlanePoints.Add(StartVPLB);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB1);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB2);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB3);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB4);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB5);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB6);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB7);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB8);
                        KeyOutParameters.VerticalPlanePoints.Add(EndVPLB);


                        // Ширина вертикальных плоскостей
                        KeyOutParameters.VerticalPlaneExtrusionValue = this.KeyAssemblyWidth_kAW;

                        // Задаем дополнительную плоскость вертикальной ориентации
                        // Задаем точку линии сцепления вертикальной плоскости
                        PipePathPoint LSPLB1 = new PipePathPoint(0, 0, 0);
                        // This side profile covers the -Y half in the YZ plane at x = 0. It is a
                        // rectangle from the centre line out to y = -w/2 and from z = 0 up to z =
                        // H. Its corners are listed as origin, bottom outer, top outer, then top
                        // centre.
                        PipePathPoint LSPLB2 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint LSPLB3 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint LSPLB4 = new PipePathPoint(0, 0, KeyHeight_kH);

                        // Only four points are stored here, with no repeat of the first point,
                        // unlike the ten-point vertical loop.
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB1);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB2);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB3);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB4);


                        // The companion profile covers the +Y half and is listed in the opposite
                        // direction: top centre, top outer, bottom outer, origin. The two
                        // rectangles share the edge along the Z axis at y = 0.
                        PipePathPoint RSPLB1 = new PipePathPoint(0, 0, KeyHeight_kH);
                        PipePathPoint RSPLB2 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint RSPLB3 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint RSPLB4 = new PipePathPoint(0, 0, 0);

                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB1);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB2);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB3);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB4);

                        // Задаем радиус второго вертикального сечения
                        KeyOutParameters.LeftSidePlaneRadius = 0;

                        // Выдавливаем второе вертикальное сечение
                        KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL; // Длина шпонки
                        // Both the forward and the reverse value are the full key length. From the
                        // x = 0 plane of the side profiles, each direction therefore reaches at
                        // least the key's half length of L/2.
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = KeyLength_kL; // Длина шпонки

                        // Задаем цилиндр удаления для того, чтобы не задевать внешние контуры плоскости
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);

                        // Задаем первый контур забега кромки
                        FacetEdge KeyFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                        // The upper edge route at z = H forms a loop of line, arc, line, arc. This
                        // first straight edge runs along y = -w/2 from x = -L/2 + w/2 to L/2 -
                        // w/2, which is x = -15 to 15 for L = 40 and w = 10.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS1);

                        // Задаем второй контур забега кромки
                        FacetEdge KeyFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Circle);
                        // This arc joins (L/2 - w/2, -w/2) to (L/2 - w/2, +w/2). Its endpoints are
                        // one width apart on the line x = L/2 - w/2, which matches the half-width
                        // radius given to the horizontal profiles.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS2);

                        // Задаем третий контур забега кромки
                        FacetEdge KeyFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                        // The return edge along y = +w/2 runs opposite to the first edge, so each
                        // edge starts exactly where the previous one ends.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS3);

                        // Задаем четвертый контур забега кромки
                        FacetEdge KeyFacetEdgeULS4 = new FacetEdge(new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Circle);
                        // This closing arc at the -X end finishes at the start point of the first
                        // edge, (-L/2 + w/2, -w/2, H), so the four edges form one unbroken loop.
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS4);


                        // Задаем первый контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                        // The lower route repeats the upper one at z = 0 with the same x and y
                        // values. In this group nothing is written to KeyFacetRouteUpperRightSide
                        // or KeyFacetRouteLowerRightSide.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS1);

                        // Задаем второй контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Circle);
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS2);

                        // Задаем третий контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS3);

                        // Задаем четвертый контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS4 = new FacetEdge(new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2 + KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Circle);
                        // The last lower arc closes onto (-L/2 + w/2, -w/2, 0), which is the start
                        // of the first lower edge.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS4);

                        // Создаем отверстия под болты
                        if (KeyFormType == KeyFormType.Type5 && KeyAssemblyWidth_kAW >= 8)
                        {
                            // Type5 gets one plain bore at the key centre, pointing in -Z from z =
                            // 0, and only when the width is at least 8. For a narrower Type5 key,
                            // this method sets no Bore1. Every plain bore in the rounded and
                            // square groups uses this same argument pattern apart from its
                            // position.
                            KeyOutParameters.Bore1 = new PlainBore(new Point(0, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                        }

                        // Type7 gets two bores only when w >= 8 and L >= 3w. With w = 10 and L =
                        // 40 both tests pass (40 >= 30), and the bores sit at x = ±(L/2 - w) =
                        // ±10, one width in from each end. With L = 25 the length test fails and
                        // neither bore is set.
                        if (KeyFormType == KeyFormType.Type7 && KeyAssemblyWidth_kAW >= 8 && KeyLength_kL >= KeyAssemblyWidth_kAW * 3)
                        {
                            KeyOutParameters.Bore1 = new PlainBore(new Point(KeyLength_kL / 2 - (KeyAssemblyWidth_kAW), 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore2 = new PlainBore(new Point(-KeyLength_kL / 2 + (KeyAssemblyWidth_kAW), 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);

                            // Создаем отверстие под монтажный болт
                            if (KeyAssemblyWidth_kAW >= 12 && KeyLength_kL >= KeyAssemblyWidth_kAW * 4)
                            {
                                // The threaded bore needs w >= 12 and L >= 4w, and its placement
                                // depends on the standard. DIN6885_3 centres it at x = 0.
                                // Standards other than DIN6885_1 and DIN6885_2 place it at x = L/2
                                // - 2w whatever IsJackingScrewUsed holds. DIN6885_1 and DIN6885_2
                                // get it at that same x only when IsJackingScrewUsed is true.
                                if (StandardForParallelKey == StandardForParallelKey.DIN6885_3)
                                {
                                    KeyOutParameters.Bore3 = new ThreadedBore(new Point(0, 0, 0), new Direction(0, 0, -1), 7, KeyThreadedBoreDiameter_kTBD, KeyHeight_kH, KeyHeight_kH, 1.0, 0, 0, false, false, true, 90);
                                }
                                else if (StandardForParallelKey != StandardForParallelKey.DIN6885_2 && StandardForParallelKey != StandardForParallelKey.DIN6885_1)
                                {
                                    // For example, w = 12 and L = 60 give x = 30 - 24 = 6. At the
                                    // minimum length L = 48 the offset becomes 0, the same spot
                                    // used for DIN6885_3.
                                    KeyOutParameters.Bore3 = new ThreadedBore(new Point((KeyLength_kL / 2) - (KeyAssemblyWidth_kAW * 2), 0, 0), new Direction(0, 0, -1), 7, KeyThreadedBoreDiameter_kTBD, KeyHeight_kH, KeyHeight_kH, 1, 0, 0, false, false, true, 90);
                                }
                                else if (IsJackingScrewUsed)
                                {
                                    // This is the same bore as the branch above, reached only for
                                    // DIN6885_1 or DIN6885_2 with the jacking screw flag set. With
                                    // the flag clear, those two standards get no Bore3 at all.
                                    KeyOutParameters.Bore3 = new ThreadedBore(new Point((KeyLength_kL / 2) - (KeyAssemblyWidth_kAW * 2), 0, 0), new Direction(0, 0, -1), 7, KeyThreadedBoreDiameter_kTBD, KeyHeight_kH, KeyHeight_kH, 1, 0, 0, false, false, true, 90);
                                }
                            }
                        }

                        // Type8 places all three bores at fixed offsets measured inward from the
                        // +X end, x = L/2 - offset, with no width or length check. For example, L
                        // = 100 and KeyBoreOneXPosition_kB1P = 20 give x = 30. Compared with the
                        // Type7 threaded bore, this one passes 5 instead of 7 and true instead of
                        // false in the next-to-last flag.
                        if (KeyFormType == KeyFormType.Type8)
                        {
                            KeyOutParameters.Bore1 = new PlainBore(new Point(KeyLength_kL / 2 - KeyBoreOneXPosition_kB1P, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore2 = new PlainBore(new Point(KeyLength_kL / 2 - KeyBoreTwoXPosition_kB2P, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore3 = new ThreadedBore(new Point(KeyLength_kL / 2 - KeyBoreThreeXPosition_kB3P, 0, 0), new Direction(0, 0, -1), 5, KeyThreadedBoreDiameter_kTBD, KeyHeight_kH, KeyHeight_kH, 1, 0, 0, false, true, true, 90);
                        }

                        // The three edge blend values are copied unchanged from the key's own
                        // fields. Every branch except default ends with this same block before its
                        // break.
                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                        break;
                    }
                // Both ends square: both horizontal radii are 0, and the edge routes use only
                // straight edges reaching x = ±L/2 instead of arcs at L/2 - w/2. The profiles,
                // side planes and extrusions are otherwise the same as in the rounded group.
                case KeyFormType.Type2:
                case KeyFormType.Type6:
                case KeyFormType.Type9:
                case KeyFormType.Type14:
                    {
                        // Первая точка линии сцепления первой плоскости
                        PipePathPoint StartHPLB = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления первой плоскости
                        PipePathPoint NextHPLB = new PipePathPoint(-KeyLength_kL / 2, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления первой плоскости
                        PipePathPoint NextJoiningPointHPLB = new PipePathPoint(-KeyLength_kL / 2, this.KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления первой плоскости
                        PipePathPoint EndHPLB = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие левую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(StartHPLB);
                        // These are the same left half-profile points as in the rounded group;
                        // only the radius set below differs.
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextJoiningPointHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(EndHPLB);

                        // Закругление не задано
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0;

                        // Первая точка линии сцепления второй плоскости
                        PipePathPoint StartHPRB = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления второй плоскости
                        PipePathPoint NextHPRB = new PipePathPoint(KeyLength_kL / 2, this.KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления второй плоскости
                        PipePathPoint NextJoiningPointHPRB = new PipePathPoint(KeyLength_kL / 2, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления второй плоскости
                        PipePathPoint EndHPRB = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие правую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(StartHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextJoiningPointHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(EndHPRB);

                        // Закругление не задано
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0;

                        // Ширина горизонтальных плоскостей
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyHeight_kH;

                        // Первая точка линии сцепления вертикальной плоскости
                        PipePathPoint StartVPLB = new PipePathPoint(0, 0, 0);

                        // Вторая точка линии сцепления вертикальной плоскости
                        PipePathPoint NextVPLB1 = new PipePathPoint(KeyLength_kL / 2, 0, 0);

                        // Третья точка линии сцепления вертикальной плоскости
                        PipePathPoint NextVPLB2 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.25);
                        // The vertical loop is identical to the other groups, with the +X end
                        // split at quarter heights of KeyHeight_kH.
                        PipePathPoint NextVPLB3 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.5);
                        PipePathPoint NextVPLB4 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.75);
                        PipePathPoint NextVPLB5 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH);
                        PipePathPoint NextVPLB6 = new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH);
                        PipePathPoint NextVPLB7 = new PipePathPoint(-KeyLength_kL / 2, 0, 0);

                        // The bottom edge passes through x = -L/4 before closing at the origin,
                        // which is x = -10 for L = 40.
                        PipePathPoint NextVPLB8 = new PipePathPoint(-KeyLength_kL / 4, 0, 0);

                        // Четвертая точка линии сцепления вертикальной плоскости
                        PipePathPoint EndVPLB = new PipePathPoint(0, 0, 0);

                        KeyOutParameters.VerticalPlanePoints.Add(StartVPLB);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB1);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB2);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB3);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB4);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB5);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB6);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB7);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB8);
                        KeyOutParameters.VerticalPlanePoints.Add(EndVPLB);

                        // Ширина вертикальных плоскостей
                        KeyOutParameters.VerticalPlaneExtrusionValue = this.KeyAssemblyWidth_kAW;

                        // Точка линии сцепления дополнительной вертикальной плоскости
                        PipePathPoint LSPLB1 = new PipePathPoint(0, 0, 0);
                        // The side profiles, their two-way extrusion by KeyLength_kL and the
                        // hidden cylinder call below all match the rounded group exactly.
                        PipePathPoint LSPLB2 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint LSPLB3 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint LSPLB4 = new PipePathPoint(0, 0, KeyHeight_kH);

                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB1);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB2);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB3);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB4);

                        PipePathPoint RSPLB1 = new PipePathPoint(0, 0, KeyHeight_kH);
                        PipePathPoint RSPLB2 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint RSPLB3 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint RSPLB4 = new PipePathPoint(0, 0, 0);

                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB1);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB2);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB3);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB4);

                        // Задаем радиус второго вертикального сечения
                        KeyOutParameters.LeftSidePlaneRadius = 0;

                        // Выдавливаем второе вертикальное сечение
                        KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL; // Длина шпонки
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = KeyLength_kL; // Длина шпонки

                        // Задаем цилиндр удаления для того, чтобы не задевать внешние контуры плоскости
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);

                        // GOST29175 and ISO2491 get only the two long edges of each face, each in
                        // its own list. The -Y edge goes to the left lists and the +Y edge to the
                        // right lists, with no edges across the ends. Every other standard gets a
                        // full closed rectangle per face, with all four edges in the left lists
                        // only.
                        if (StandardForParallelKey == StandardForParallelKey.GOST29175 || StandardForParallelKey == StandardForParallelKey.ISO2491)
                        {
                            // Задаем верхние левые контуры забега кромки
                            FacetEdge KeyFacetEdgeULS = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS);

                            // Задаем верхние правые контуры забега кромки
                            FacetEdge KeyFacetEdgeURS = new FacetEdge(new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            // The +Y edge runs from +L/2 back to -L/2, opposite to the -Y edge,
                            // which is the same direction the closed routes use for that side.
                            KeyOutParameters.KeyFacetRouteUpperRightSide.Add(KeyFacetEdgeURS);

                            // Задаем нижние левые контуры забега кромки
                            FacetEdge KeyLowerFacetEdgeULS = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS);

                            // Задаем нижние правые контуры забега кромки
                            FacetEdge KeyLowerFacetEdgeURS = new FacetEdge(new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            // After this branch, KeyFacetRouteUpperRightSide and
                            // KeyFacetRouteLowerRightSide have each gained one edge; the else
                            // branch never touches them.
                            KeyOutParameters.KeyFacetRouteLowerRightSide.Add(KeyLowerFacetEdgeURS);
                        }
                        else
                        {
                            // Задаем первый контур забега кромки
                            FacetEdge KeyFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            // This closed rectangle at z = H runs: -Y side from -L/2 to L/2, the
                            // +X end, the +Y side back, then the -X end, with each edge starting
                            // where the last ended. With L = 40 and w = 10 the corners are (±20,
                            // ±5, H).
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS1);

                            // Задаем второй контур забега кромки
                            FacetEdge KeyFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS2);

                            // Задаем третий контур забега кромки
                            FacetEdge KeyFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS3);

                            // Задаем четвертый контур забега кромки
                            FacetEdge KeyFacetEdgeULS4 = new FacetEdge(new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS4);


                            // Задаем первый нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            // The lower rectangle repeats the four upper edges at z = 0, in the
                            // same order and direction.
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS1);

                            // Задаем второй нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS2);

                            // Задаем третий нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS3);

                            // Задаем четвертый нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS4 = new FacetEdge(new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS4);
                        }

                        // Создаем отверстия под болты
                        if (KeyFormType == KeyFormType.Type6 && KeyAssemblyWidth_kAW >= 8)
                        {
                            // Type6 works like Type5: one centred plain bore, set only when w >=
                            // 8.
                            KeyOutParameters.Bore1 = new PlainBore(new Point(0, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                        }

                        // Type9 uses the same two-bore rule as Type7: w >= 8, L >= 3w, bores at x
                        // = ±(L/2 - w). Its threaded bore ignores the standard and depends only on
                        // w >= 12, L >= 4w and IsJackingScrewUsed.
                        if (KeyFormType == KeyFormType.Type9 && KeyAssemblyWidth_kAW >= 8 && KeyLength_kL >= KeyAssemblyWidth_kAW * 3)
                        {
                            KeyOutParameters.Bore1 = new PlainBore(new Point(KeyLength_kL / 2 - (KeyAssemblyWidth_kAW), 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore2 = new PlainBore(new Point(-KeyLength_kL / 2 + (KeyAssemblyWidth_kAW), 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);

                            // Создаем отверстие под монтажный болт
                            if (KeyAssemblyWidth_kAW >= 12 && KeyLength_kL >= KeyAssemblyWidth_kAW * 4)
                            {
                                if (IsJackingScrewUsed)
                                {
                                    // The threaded bore is placed at x = L/2 - 2w. For example, w
                                    // = 14 and L = 70 give x = 35 - 28 = 7.
                                    KeyOutParameters.Bore3 = new ThreadedBore(new Point((KeyLength_kL / 2) - (KeyAssemblyWidth_kAW * 2), 0, 0), new Direction(0, 0, -1), 7, KeyThreadedBoreDiameter_kTBD, KeyHeight_kH, KeyHeight_kH, 1.0, 0, 0, false, false, true, 90);
                                }
                            }
                        }

                        // Создаем отверстия под болты
                        if (KeyFormType == KeyFormType.Type14)
                        {
                            // Type14 uses the same three offset-based bores as Type8, again
                            // without any width or length check.
                            KeyOutParameters.Bore1 = new PlainBore(new Point(KeyLength_kL / 2 - KeyBoreOneXPosition_kB1P, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore2 = new PlainBore(new Point(KeyLength_kL / 2 - KeyBoreTwoXPosition_kB2P, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore3 = new ThreadedBore(new Point(KeyLength_kL / 2 - KeyBoreThreeXPosition_kB3P, 0, 0), new Direction(0, 0, -1), 5, KeyThreadedBoreDiameter_kTBD, KeyHeight_kH, KeyHeight_kH, 1, 0, 0, false, true, true, 90);
                        }

                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                        break;
                    }
                // One end rounded: the -X half keeps a square end with radius 0, while the +X half
                // gets radius w/2. The arcs in the edge routes therefore appear only at x = L/2 -
                // w/2, and the -X end is reached by straight edges at x = -L/2.
                case KeyFormType.Type3:
                case KeyFormType.Type10:
                    {
                        // Первая точка линии сцепления первой плоскости
                        PipePathPoint StartHPLB = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления первой плоскости
                        PipePathPoint NextHPLB = new PipePathPoint(-KeyLength_kL / 2, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления первой плоскости
                        PipePathPoint NextJoiningPointHPLB = new PipePathPoint(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления первой плоскости
                        PipePathPoint EndHPLB = new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие левую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(StartHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextJoiningPointHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(EndHPLB);

                        // Закругление не задано
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0;

                        // Первая точка линии сцепления второй плоскости
                        PipePathPoint StartHPRB = new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления второй плоскости
                        PipePathPoint NextHPRB = new PipePathPoint(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления второй плоскости
                        PipePathPoint NextJoiningPointHPRB = new PipePathPoint(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления второй плоскости
                        PipePathPoint EndHPRB = new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие правую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(StartHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextJoiningPointHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(EndHPRB);

                        // Задаем закругление
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = this.KeyAssemblyWidth_kAW / 2;

                        // Ширина горизонтальных плоскостей
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyHeight_kH;

                        // Первая точка линии сцепления вертикальной плоскости
                        PipePathPoint StartVPLB = new PipePathPoint(0, 0, 0);

                        // Вторая точка линии сцепления вертикальной плоскости
                        PipePathPoint NextVPLB1 = new PipePathPoint(KeyLength_kL / 2, 0, 0);

                        // Третья точка линии сцепления вертикальной плоскости
                        PipePathPoint NextVPLB2 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.25);
                        // The vertical loop is identical to the other groups; the rounding appears
                        // only in the horizontal profiles and the edge routes.
                        PipePathPoint NextVPLB3 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.5);
                        PipePathPoint NextVPLB4 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.75);
                        PipePathPoint NextVPLB5 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH);
                        PipePathPoint NextVPLB6 = new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH);
                        PipePathPoint NextVPLB7 = new PipePathPoint(-KeyLength_kL / 2, 0, 0);
                        PipePathPoint NextVPLB8 = new PipePathPoint(-KeyLength_kL / 4, 0, 0);

                        // Четвертая точка линии сцепления вертикальной плоскости
                        PipePathPoint EndVPLB = new PipePathPoint(0, 0, 0);

                        KeyOutParameters.VerticalPlanePoints.Add(StartVPLB);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB1);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB2);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB3);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB4);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB5);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB6);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB7);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB8);
                        KeyOutParameters.VerticalPlanePoints.Add(EndVPLB);

                        // Ширина вертикальных плоскостей
                        KeyOutParameters.VerticalPlaneExtrusionValue = this.KeyAssemblyWidth_kAW;

                        // Точка линии сцепления дополнительной вертикальной плоскости
                        PipePathPoint LSPLB1 = new PipePathPoint(0, 0, 0);
                        // The side profiles and their extrusion values repeat the other groups
                        // unchanged.
                        PipePathPoint LSPLB2 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint LSPLB3 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint LSPLB4 = new PipePathPoint(0, 0, KeyHeight_kH);

                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB1);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB2);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB3);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB4);

                        // Первая точка линии сцепления вертикальной плоскости
                        PipePathPoint RSPLB1 = new PipePathPoint(0, 0, KeyHeight_kH);
                        PipePathPoint RSPLB2 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint RSPLB3 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint RSPLB4 = new PipePathPoint(0, 0, 0);

                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB1);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB2);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB3);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB4);

                        // Задаем радиус второго вертикального сечения
                        KeyOutParameters.LeftSidePlaneRadius = 0;

                        // Выдавливаем второе вертикальное сечение
                        KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL; // Длина шпонки
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = KeyLength_kL; // Длина шпонки

                        // Задаем цилиндр удаления для того, чтобы не задевать внешние контуры плоскости
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);

                        // For GOST29175 and ISO2491, the upper route has three edges and stops at
                        // (-L/2, +w/2, H), with no edge back along x = -L/2. Other standards add a
                        // fourth straight edge to (-L/2, -w/2, H), which closes the loop. Both
                        // branches write only into the left lists.
                        if (StandardForParallelKey == StandardForParallelKey.GOST29175 || StandardForParallelKey == StandardForParallelKey.ISO2491)
                        {
                            // Задаем первый контур забега кромки
                            FacetEdge KeyFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS1);

                            // Задаем второй контур забега кромки
                            FacetEdge KeyFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Circle);
                            // This is the single arc, at the rounded +X end, between (L/2 - w/2,
                            // -w/2) and (L/2 - w/2, +w/2). With L = 40 and w = 10 it joins (15,
                            // -5) to (15, 5).
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS2);

                            // Задаем третий контур забега кромки
                            FacetEdge KeyFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS3);

                            // Задаем нижние левые контуры забега кромки
                            FacetEdge KeyLowerFacetEdgeULS = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            // The lower route in this branch also has three edges (straight, arc,
                            // straight) at z = 0, and all of them go into
                            // KeyFacetRouteLowerLeftSide whatever the local names suggest.
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS);

                            // Задаем нижие правые контуры забега кромки
                            FacetEdge KeyLowerFacetEdgeURS = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Circle);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeURS);

                            FacetEdge KeyLowerFacetEdgeMS = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            // The third lower edge ends at (-L/2, +w/2, 0), leaving the -X end
                            // without an edge, as in the upper route.
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeMS);
                        }
                        else
                        {
                            // Задаем первый контур забега кромки
                            FacetEdge KeyFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            // The first three edges match the branch above; a closing straight
                            // edge at x = -L/2 follows.
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS1);

                            // Задаем второй контур забега кромки
                            FacetEdge KeyFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Circle);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS2);

                            // Задаем третий контур забега кромки
                            FacetEdge KeyFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS3);

                            // Задаем четвертый контур забега кромки
                            FacetEdge KeyFacetEdgeULS4 = new FacetEdge(new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                            // This closing edge runs along the square -X end, back to the start of
                            // the first edge at (-L/2, -w/2, H).
                            KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS4);


                            // Задаем первый нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS1);

                            // Задаем второй нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Circle);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS2);

                            // Задаем третий нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2 - KeyAssemblyWidth_kAW / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS3);

                            // Задаем четвертый нижний контур забега кромки
                            FacetEdge KeyLowerFacetEdgeULS4 = new FacetEdge(new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                            KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS4);
                        }

                        // Создаем отверстия под болты
                        if (KeyFormType == KeyFormType.Type10)
                        {
                            // Type10 gets the offset-based set of three bores shared with Type8
                            // and Type14. Type3 gets no bores from this method.
                            KeyOutParameters.Bore1 = new PlainBore(new Point(KeyLength_kL / 2 - KeyBoreOneXPosition_kB1P, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore2 = new PlainBore(new Point(KeyLength_kL / 2 - KeyBoreTwoXPosition_kB2P, 0, 0), new Direction(0, 0, -1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, true);
                            KeyOutParameters.Bore3 = new ThreadedBore(new Point(KeyLength_kL / 2 - KeyBoreThreeXPosition_kB3P, 0, 0), new Direction(0, 0, -1), 5, KeyThreadedBoreDiameter_kTBD, KeyHeight_kH, KeyHeight_kH, 1, 0, 0, false, true, true, 90);
                        }

                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                        break;
                    }
                // Square ends with a chamfered foot: the vertical profile and the lower edge route
                // cut the bottom of the -X end along a slope set by KeyFootFacetHeight_kFFH and
                // KeyFootFacetAngle_kFFA. The upper route stays a plain rectangle, and both
                // horizontal radii are 0.
                case KeyFormType.Type4:
                case KeyFormType.Type11:
                case KeyFormType.Type12:
                case KeyFormType.Type13:
                    {
                        // Первая точка линии сцепления первой плоскости
                        PipePathPoint StartHPLB = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления первой плоскости
                        PipePathPoint NextHPLB = new PipePathPoint(-KeyLength_kL / 2, -this.KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления первой плоскости
                        PipePathPoint NextJoiningPointHPLB = new PipePathPoint(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления первой плоскости
                        PipePathPoint EndHPLB = new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие левую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(StartHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(NextJoiningPointHPLB);
                        KeyOutParameters.HoriziontalPlaneLeftSidePoints.Add(EndHPLB);

                        // Закругление не задано
                        KeyOutParameters.HoriziontalPlaneLeftSideRadius = 0;

                        // Первая точка линии сцепления второй плоскости
                        PipePathPoint StartHPRB = new PipePathPoint(0, KeyAssemblyWidth_kAW / 2, 0);

                        // Вторая точка линии сцепления второй плоскости
                        PipePathPoint NextHPRB = new PipePathPoint(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0);

                        // Третья точка линии сцепления второй плоскости
                        PipePathPoint NextJoiningPointHPRB = new PipePathPoint(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0);

                        // Четвертая точка линии сцепления второй плоскости
                        PipePathPoint EndHPRB = new PipePathPoint(0, -KeyAssemblyWidth_kAW / 2, 0);

                        // В список добавляются точки, координирующие правую часть горизонтальной плоскости
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(StartHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(NextJoiningPointHPRB);
                        KeyOutParameters.HoriziontalPlaneRightSidePoints.Add(EndHPRB);

                        // Закругление не задано
                        KeyOutParameters.HoriziontalPlaneRightSideRadius = 0;

                        // Ширина горизонтальных плоскостей
                        KeyOutParameters.HoriziontalPlaneExtrusionValue = KeyHeight_kH;

                        // Первая точка линии сцепления вертикальной плоскости
                        PipePathPoint StartVPLB = new PipePathPoint(0, 0, 0);

                        // Вторая точка линии сцепления вертикальной плоскости
                        PipePathPoint NextVPLB1 = new PipePathPoint(KeyLength_kL / 2, 0, 0);

                        // Третья точка линии сцепления вертикальной плоскости
                        PipePathPoint NextVPLB2 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.25);
                        // The first six points match the other groups: origin, +X bottom, the
                        // quarter heights, and the top of the +X end.
                        PipePathPoint NextVPLB3 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.5);
                        PipePathPoint NextVPLB4 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH * 0.75);
                        PipePathPoint NextVPLB5 = new PipePathPoint(KeyLength_kL / 2, 0, KeyHeight_kH);
                        PipePathPoint NextVPLB6 = new PipePathPoint(-KeyLength_kL / 2, 0, KeyHeight_kH);
                        // Instead of dropping to z = 0 at x = -L/2, the profile stops at the foot
                        // height KeyFootFacetHeight_kFFH and then slopes down to the bottom.
                        PipePathPoint NextVPLB7 = new PipePathPoint(-KeyLength_kL / 2, 0, KeyFootFacetHeight_kFFH);
                        // The slope's horizontal run is the foot height divided by the tangent of
                        // the converted angle. With L = 40, kFFH = 2 and a tangent of 1, the point
                        // is (-18, 0, 0); a tangent of about 0.577 gives a run of about 3.46.
                        // Since Math.Tan returns a double, a tangent of 0 makes this division give
                        // infinity, or NaN when the height is also 0.
                        PipePathPoint NextVPLB8 = new PipePathPoint(-KeyLength_kL / 2 + KeyFootFacetHeight_kFFH / Math.Tan(Utilities.ToRadians(KeyFootFacetAngle_kFFA)), 0, 0);

                        // Четвертая точка линии сцепления вертикальной плоскости
                        PipePathPoint EndVPLB = new PipePathPoint(0, 0, 0);

                        // The sloped foot lies between NextVPLB7 and NextVPLB8 in this ten-point
                        // order, and the loop closes at the origin as in the other groups.
                        KeyOutParameters.VerticalPlanePoints.Add(StartVPLB);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB1);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB2);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB3);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB4);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB5);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB6);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB7);
                        KeyOutParameters.VerticalPlanePoints.Add(NextVPLB8);
                        KeyOutParameters.VerticalPlanePoints.Add(EndVPLB);

                        // Ширина вертикальных плоскостей
                        KeyOutParameters.VerticalPlaneExtrusionValue = this.KeyAssemblyWidth_kAW;

                        // Точка линии сцепления дополнительной вертикальной плоскости
                        PipePathPoint LSPLB1 = new PipePathPoint(0, 0, 0);
                        // The side profiles and their extrusion values are the same as in the
                        // other groups; the foot chamfer does not change them.
                        PipePathPoint LSPLB2 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint LSPLB3 = new PipePathPoint(0, -this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint LSPLB4 = new PipePathPoint(0, 0, KeyHeight_kH);

                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB1);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB2);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB3);
                        KeyOutParameters.LeftSidePlaneLeftSidePoints.Add(LSPLB4);

                        PipePathPoint RSPLB1 = new PipePathPoint(0, 0, KeyHeight_kH);
                        PipePathPoint RSPLB2 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, KeyHeight_kH);
                        PipePathPoint RSPLB3 = new PipePathPoint(0, this.KeyAssemblyWidth_kAW / 2, 0);
                        PipePathPoint RSPLB4 = new PipePathPoint(0, 0, 0);

                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB1);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB2);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB3);
                        KeyOutParameters.LeftSidePlaneRightSidePoints.Add(RSPLB4);

                        // Задаем радиус второго вертикального сечения
                        KeyOutParameters.LeftSidePlaneRadius = 0;

                        // Выдавливаем второе вертикальное сечение
                        KeyOutParameters.LeftSidePlaneExtrusionValue = KeyLength_kL; // Длина шпонки
                        KeyOutParameters.LeftSidePlaneReverseExtrusionValue = KeyLength_kL; // Длина шпонки

                        // Задаем цилиндр удаления для того, чтобы не задевать внешние контуры плоскости
                        SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters);

                        // The upper route is a closed rectangle at z = H with corners at (±L/2,
                        // ±w/2), made of four straight edges in loop order, all in the left list.
                        FacetEdge KeyFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS1);

                        FacetEdge KeyFacetEdgeULS2 = new FacetEdge(new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS2);

                        FacetEdge KeyFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS3);

                        FacetEdge KeyFacetEdgeULS4 = new FacetEdge(new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyHeight_kH), new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyHeight_kH), TypeOfEdge.Line);
                        KeyOutParameters.KeyFacetRouteUpperLeftSide.Add(KeyFacetEdgeULS4);


                        // Задаем первый нижний контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS1 = new FacetEdge(new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyFootFacetHeight_kFFH), new Point(-KeyLength_kL / 2 + KeyFootFacetHeight_kFFH / Math.Tan(Utilities.ToRadians(KeyFootFacetAngle_kFFA)), -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                        // The lower route has six edges. This first one runs down the chamfer on
                        // the -Y side, from (-L/2, -w/2, kFFH) to (-L/2 + run, -w/2, 0), where run
                        // = kFFH divided by the tangent of the angle, the same offset used in the
                        // vertical profile.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS1);

                        // Задаем второй нижний контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS2 = new FacetEdge(new Point(-KeyLength_kL / 2 + KeyFootFacetHeight_kFFH / Math.Tan(Utilities.ToRadians(KeyFootFacetAngle_kFFA)), -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                        // The bottom edge runs along y = -w/2 from the foot of the chamfer to the
                        // +X end. With L = 40 and a run of 2, it spans x = -18 to 20.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS2);

                        // Задаем третий нижний контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS3 = new FacetEdge(new Point(KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, 0), new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                        // This edge crosses the square +X end at z = 0, from y = -w/2 to +w/2.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS3);

                        // Задаем четвертый нижний контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS4 = new FacetEdge(new Point(KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2 + KeyFootFacetHeight_kFFH / Math.Tan(Utilities.ToRadians(KeyFootFacetAngle_kFFA)), KeyAssemblyWidth_kAW / 2, 0), TypeOfEdge.Line);
                        // This edge returns along y = +w/2 to the foot of the chamfer, stopping at
                        // the same run offset rather than at -L/2.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS4);

                        // Задаем пятый нижний контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS5 = new FacetEdge(new Point(-KeyLength_kL / 2 + KeyFootFacetHeight_kFFH / Math.Tan(Utilities.ToRadians(KeyFootFacetAngle_kFFA)), KeyAssemblyWidth_kAW / 2, 0), new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyFootFacetHeight_kFFH), TypeOfEdge.Line);
                        // This edge climbs the chamfer on the +Y side, back up to height kFFH at x
                        // = -L/2.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS5);

                        // Задаем шестой нижний контур забега кромки
                        FacetEdge KeyLowerFacetEdgeULS6 = new FacetEdge(new Point(-KeyLength_kL / 2, KeyAssemblyWidth_kAW / 2, KeyFootFacetHeight_kFFH), new Point(-KeyLength_kL / 2, -KeyAssemblyWidth_kAW / 2, KeyFootFacetHeight_kFFH), TypeOfEdge.Line);
                        // This edge crosses the -X end at z = kFFH and ends at the start point of
                        // the first lower edge, closing the six-edge loop.
                        KeyOutParameters.KeyFacetRouteLowerLeftSide.Add(KeyLowerFacetEdgeULS6);

                        // Создаем отверстия под болты
                        if (KeyFormType == KeyFormType.Type11)
                        {
                            // Type11 gets one centred bore, only for w >= 8. Unlike the other
                            // groups, it starts at the top face z = H, points in +Z, and has false
                            // as its last flag.
                            if (KeyAssemblyWidth_kAW >= 8)
                            {
                                KeyOutParameters.Bore1 = new PlainBore(new Point(0, 0, KeyHeight_kH), new Direction(0, 0, 1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, false);
                            }
                        }

                        if (KeyFormType == KeyFormType.Type12)
                        {
                            // Type12 applies the two-bore rule of Type7 and Type9 (w >= 8, L >=
                            // 3w, x = ±(L/2 - w)) but with the top-face, upward-pointing bores of
                            // Type11. It gets no threaded bore.
                            if (KeyAssemblyWidth_kAW >= 8 && KeyLength_kL >= KeyAssemblyWidth_kAW * 3)
                            {
                                KeyOutParameters.Bore1 = new PlainBore(new Point(KeyLength_kL / 2 - (KeyAssemblyWidth_kAW), 0, KeyHeight_kH), new Direction(0, 0, 1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, false);
                                KeyOutParameters.Bore2 = new PlainBore(new Point(-KeyLength_kL / 2 + (KeyAssemblyWidth_kAW), 0, KeyHeight_kH), new Direction(0, 0, 1), 1, KeyBoreMainDiameter_kBMD, KeyHeight_kH, 0, KeyBoreBoltHeadDiameter_kBBHD, KeyBoreBoltHeadHeight_kBBHH, false, false);
                            }
                        }

                        // Создаем отверстия под болты
                        if (KeyFormType == KeyFormType.Type13)
                        {
                            if (KeyAssemblyWidth_kAW >= 8)
                            {
                                // Type13 gets a single bore at the origin pointing in -Z, built
                                // from KeyBlindBoreDiameter_kBBD and KeyBlindBoreHeight_kBBH. It
                                // passes zeros for the head values and true as its first flag, and
                                // is set only when w >= 8.
                                KeyOutParameters.Bore1 = new PlainBore(new Point(0, 0, 0), new Direction(0, 0, -1), 0, KeyBlindBoreDiameter_kBBD, KeyBlindBoreHeight_kBBH, 0, 0, 0, true, false);
                            }
                        }

                        // Type4 has no bore block and reaches this point with only the outline
                        // filled.
                        KeyOutParameters.EdgeBlendType = KeyEdgeType;
                        KeyOutParameters.EdgeBlendFirstParameter = KeyFacetValue;
                        KeyOutParameters.EdgeBlendSecondParameter = KeyFacetAngle;
                        break;
                    }
                // Any other form type adds no geometry and leaves every list, value and bore
                // untouched. Only the tangential flag after the switch is set.
                default:
                    {
                        break;
                    }
            }
            // Задаем признак не тангенциальной (клиновой) шпонки
            KeyOutParameters.IsTangentialKeyJoint = false;
        }
        #endregion
    }
}
