using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// Перемещение спроецированного положения колеса в зависимости от его размера
    /// </summary>
    internal partial class WheelPositioningPreviewDialog
    {
        /// <summary>
        /// Добавление на график диска с элементами
        /// </summary>
        /// <param name="data">Данные колеса</param>
        /// <param name="entityIndexInPreview">Индекс сущности в списках</param>
        /// <param name="diskIndex">Индекс диска в списках</param>
        /// <param name="plotGraphicsControl">Область</param>
        private void AddDisk(WheelTypeModelData data, int entityIndexInPreview, int diskIndex, PlotGraphicsControl plotGraphicsControl)
        {
            // Builds one rib's radial outline: a strip of width thickness centred on the vertical
            // axis. It starts from originZ and reaches originZ + RibHeight_rH, and is then rotated
            // into its place in the row. Only points with Y > 0 are sent to the series
            // ribSeriesIndex.
            void AddRib(int currentRibInRow, int ribRowIndex, int ribSeriesIndex)
            {
                // контейнер точек контура ребра
                List<Point2D> outlinePoints = new List<Point2D>();
                // смещение ребра по Z
                double originZ = data.DiskRibModelDatas[ribRowIndex].RibOriginZValue;

                // высота ребра
                double height = data.DiskRibModelDatas[ribRowIndex].RibHeight_rH + data.DiskRibModelDatas[ribRowIndex].RibOriginZValue;
                // толщина ребра
                double thickness = data.DiskRibModelDatas[ribRowIndex].RibThickness_rTh;

                // Hub and rim connection choose, for each end separately, between an arc edge and
                // a straight edge.
                bool connectionToHub = data.DiskRibModelDatas[ribRowIndex].IsConnectedToHub;
                bool connectionToRim = data.DiskRibModelDatas[ribRowIndex].IsConnectedToRim;

                // CL1 - построительная левая сторона ребра
                ConstructionLine cl1 = new ConstructionLine(new Point2D(-thickness / 2, 0), 90);
                // CL2 - построительная правая сторона ребра
                ConstructionLine cl2 = new ConstructionLine(new Point2D(thickness / 2, 0), 90);

                // нижняя левая точка ребра
                Point2D lowerLeftPoint; // диск - CL1 ; втулка/начало координат - CL1
                // When the rib is joined to the hub, its lower edge follows the circle of radius
                // originZ between the two side lines. Otherwise it is a straight cut at height
                // originZ.
                if (connectionToHub) // Диск - CL1
                {
                    // C1 - диск
                    Circle diskCircle = new Circle(originZ, 0, 0);
                    // нижняя левая точка ребра
                    Point2D disk_LowerLeftPoint = Point2D.LineCircleIntersectionWithConstrain(cl1, diskCircle, Point2D.PointSelectionRule.NearestPositiveToXAxis);
                    // нижняя правая точка ребра
                    Point2D disk_LowerRightPoint = Point2D.LineCircleIntersectionWithConstrain(cl2, diskCircle, Point2D.PointSelectionRule.NearestPositiveToXAxis);

                    // получение точек лежащих на дуге между двумя точками обода и проекции ребра
                    List<Point2D> hubArcPoints = GetPointsOnCircle2(disk_LowerLeftPoint, disk_LowerRightPoint, diskCircle, true, null);

                    // The hub arc goes from the left side to the right side so the outline stays a
                    // single loop. After it come the rim edge from right to left and finally the
                    // lower-left point, which closes the contour.
                    foreach (var item in hubArcPoints) { outlinePoints.Add(item); }

                    // The point is copied so it can be appended again at the end to close the
                    // outline.
                    lowerLeftPoint = new Point2D(disk_LowerLeftPoint.X, disk_LowerLeftPoint.Y);
                }
                else // Начало координат - CL1
                {
                    // горизонтальная построительная прямая
                    ConstructionLine cl3 = new ConstructionLine(new Point2D(0, originZ), 0);

                    Point2D diskHorizontalLowerLeft;     // точка пересечения горизонтальной построительной линии с левой нижней точкой
                    // The horizontal line meets the vertical side lines at x = ∓thickness/2, y =
                    // originZ.
                    Point2D.LinesIntersection(cl3, cl1, out diskHorizontalLowerLeft);
                    Point2D diskHorizontalLowerRight;    // точка пересечения горизонтальной построительной линии с правой нижней точкой
                    Point2D.LinesIntersection(cl3, cl2, out diskHorizontalLowerRight);

                    // The left point goes first and then the right, matching the direction of the
                    // hub arc.
                    outlinePoints.Add(diskHorizontalLowerLeft);  // Добавление точки пересечения горизонтальной построительной линии с левой нижней точкой
                    outlinePoints.Add(diskHorizontalLowerRight); // Добавление точки пересечения горизонтальной построительной линии с правой нижней точкой

                    lowerLeftPoint = new Point2D(diskHorizontalLowerLeft.X, diskHorizontalLowerLeft.Y);
                }

                // верхняя правая точка ребра
                if (connectionToRim) // Обод - CL2
                {
                    // C2 - обод
                    Circle rimCircle = new Circle(height, 0, 0);
                    // верхняя левая точка ребра
                    Point2D rim_UpperLeftPoint = Point2D.LineCircleIntersectionWithConstrain(cl1, rimCircle, Point2D.PointSelectionRule.NearestPositiveToXAxis);
                    // верхняя правая точка ребра
                    Point2D rim_UpperRightPoint = Point2D.LineCircleIntersectionWithConstrain(cl2, rimCircle, Point2D.PointSelectionRule.NearestPositiveToXAxis);

                    // получение точек лежащих на дуге между двумя точками обода и проекции ребра
                    List<Point2D> rimArcPoints = GetPointsOnCircle2(rim_UpperRightPoint, rim_UpperLeftPoint, rimCircle, false, null);

                    // The rim arc runs from the right side to the left, opposite to the hub arc,
                    // so the contour does not cross itself.
                    foreach (var item in rimArcPoints)
                    {
                        outlinePoints.Add(item);
                    }
                }
                else // Начало координат - CL1
                {
                    // горизонтальная построительная прямая
                    ConstructionLine cl3 = new ConstructionLine(new Point2D(0, height), 0);

                    Point2D diskHorizontalLowerLeft;     // точка пересечения горизонтальной построительной линии с CL1
                    // Here the horizontal line is placed at originZ + RibHeight_rH, the top edge
                    // of the rib.
                    Point2D.LinesIntersection(cl3, cl1, out diskHorizontalLowerLeft);
                    Point2D diskHorizontalLowerRight;    // точка пересечения горизонтальной построительной линии с CL2
                    Point2D.LinesIntersection(cl3, cl2, out diskHorizontalLowerRight);

                    // The right point is added before the left so the top edge keeps the same
                    // direction as the rim arc.
                    outlinePoints.Add(diskHorizontalLowerRight);  // Добавление точки пересечения горизонтальной построительной линии с правой верхней точкой
                    outlinePoints.Add(diskHorizontalLowerLeft); // Добавление точки пересечения горизонтальной построительной линии с левой верхней точкой
                }

                // добавление точки в коллекцию
                outlinePoints.Add(lowerLeftPoint);

                // опорная точка
                Point2D referencePoint = new Point2D(0, 0);

                // поворот контура построенного элемента относительно оси
                RotatePoints(outlinePoints, referencePoint, data.DiskRibModelDatas[ribRowIndex].RibRotationAngle_rRA + (360.0 / data.DiskRibModelDatas[ribRowIndex].NumberOfRibsInOneRow) * currentRibInRow);

                // добавление на график спроецированных точек
                for (int j = 0; j < outlinePoints.Count; j++)
                {
                    // добавляем на график положительные точки
                    if (outlinePoints[j].Y > 0)
                    {
                        // A series index past the end of the list stops this rib's output early.
                        // Points already added for the rib stay in the series, and the remaining
                        // points are dropped.
                        if (plotGraphicsControl.Series.Count <= ribSeriesIndex) break;
                        plotGraphicsControl.Series[ribSeriesIndex].Points.Add(new TFlex.Drawing.Point(outlinePoints[j].X, outlinePoints[j].Y));
                    }

                }
            }

            // Counts the series this disk uses before the axis profile: entityIndexInPreview is
            // the axis section and +1 is the outline, so the profile goes at +2. Each enabled rib
            // side moves it one series further.
            int seriesIndex = 2;

            // в ряд контура диска добавляем точки по X и Y
            plotGraphicsControl.Series[entityIndexInPreview + 1].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X, data.Preview2DDisks[diskIndex].Points[0].Y));
            plotGraphicsControl.Series[entityIndexInPreview + 1].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X, data.Preview2DDisks[diskIndex].Points[1].Y));
            plotGraphicsControl.Series[entityIndexInPreview + 1].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, data.Preview2DDisks[diskIndex].Points[2].Y));
            plotGraphicsControl.Series[entityIndexInPreview + 1].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, data.Preview2DDisks[diskIndex].Points[3].Y));
            plotGraphicsControl.Series[entityIndexInPreview + 1].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[4].X, data.Preview2DDisks[diskIndex].Points[4].Y));

            // Ось вращения всегда проходит через первую и последнюю точки
            if (data.Preview2DDisks[diskIndex].Points[0].X > data.Preview2DDisks[diskIndex].Points[3].X)
            {
                // 1) левая точка по Y; 2,3) верхняя точка по X и Y; 4,5) правая точка по X и Y
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X, 0));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X, data.Preview2DDisks[diskIndex].Points[1].Y));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, data.Preview2DDisks[diskIndex].Points[2].Y));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, data.Preview2DDisks[diskIndex].Points[3].Y));
                // Returns to the axis (Y = 0) before drawing the inner vertical from Points[2], so
                // the polyline reaches the axis without a diagonal.
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, 0));

                // The middle vertical is drawn out and back along the same X, which leaves it as a
                // single line inside the section.
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, 0));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, data.Preview2DDisks[diskIndex].Points[2].Y));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, 0));

                // Ends on the axis below Points[1], which closes the section outline.
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X, 0));
            }
            else
            {
                // 1) левая точка по X и Y; 2,3,4) верхняя точка по Y, X и Y; 5) правая точка по X
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X, 0));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X, data.Preview2DDisks[diskIndex].Points[0].Y));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, data.Preview2DDisks[diskIndex].Points[3].Y));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, data.Preview2DDisks[diskIndex].Points[2].Y));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, 0));

                // Drops to the axis at Points[3].X before going back up and down that vertical,
                // then closes at Points[0].X on the axis.
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, 0));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, data.Preview2DDisks[diskIndex].Points[3].Y));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, 0));
                plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X, 0));
            }

            // Если есть левые ребра, то добавляем для них отдельный ряд
            if (data.DiskModelDatas[diskIndex].AreLeftRibsEnabled)
            {
                // для сущности диска +1 +1
                int plotLeftRibProjectionIndex = entityIndexInPreview + 2;

                // счетчик серий графика
                seriesIndex++;

                // индекс текущей группы ребер
                int ribRowIndex = data.DiskModelDatas[diskIndex].ConnectedLeftDiskRibs[0];

                // Добавление на график ребра
                double outerRibLength = data.DiskRibModelDatas[ribRowIndex].RibOuterLength_rOL;
                double innerRibLength = data.DiskRibModelDatas[ribRowIndex].RibInnerLength_rIL;
                double ribHeight = data.DiskRibModelDatas[ribRowIndex].RibHeight_rH;

                // точка срезаемого угла
                Point2D cuttedCornerPoint = new Point2D(data.Preview2DDisks[diskIndex].Points[3].X, data.Preview2DDisks[diskIndex].Points[3].Y);
                // левая верхняя точка
                Point2D resultLeftUpperPoint = new Point2D(data.Preview2DDisks[diskIndex].Points[0].X, data.Preview2DDisks[diskIndex].Points[0].Y);

                double deltaHeight = resultLeftUpperPoint.Y - cuttedCornerPoint.Y; // изменение высоты
                // The rib side of the sloped edge is scaled by similar triangles along the line
                // from Points[3] to Points[0]. For example, (10,50) and (4,20) with RibHeight_rH 6
                // give 6 * 6 / 30 = 1.2. Points[0].Y must differ from Points[3].Y, or the double
                // division yields an infinite or NaN width.
                double deltaCornerWidth = (resultLeftUpperPoint.X - cuttedCornerPoint.X) * ribHeight / deltaHeight; // изменение ширины выреза

                // The side projection depends on which ends the rib joins. Joined to both, it
                // spans from the Points[0] corner to the Points[3] corner. Hub only, it rises
                // ribHeight from Points[3]. Rim only, it descends ribHeight from Points[0].
                if (data.DiskRibModelDatas[ribRowIndex].IsConnectedToRim && data.DiskRibModelDatas[ribRowIndex].IsConnectedToHub)
                {
                    // точка 2D начального диска (верхняя левая)
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X, data.Preview2DDisks[diskIndex].Points[0].Y));
                    // Outer length is measured leftwards from Points[0] at its height, and inner
                    // length leftwards from Points[3].
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X - outerRibLength, data.Preview2DDisks[diskIndex].Points[0].Y));
                    // нижняя левая
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X - innerRibLength, data.Preview2DDisks[diskIndex].Points[3].Y));
                    // левая верхняя 2D родитель
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, data.Preview2DDisks[diskIndex].Points[3].Y));

                    // The first point is repeated so the filled projection forms a closed polygon.
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X, data.Preview2DDisks[diskIndex].Points[0].Y));
                }
                else if (data.DiskRibModelDatas[ribRowIndex].IsConnectedToHub)
                {
                    // The top of a hub-only rib lies on the sloped edge, ribHeight above
                    // Points[3], shifted by the scaled width.
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X + deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[3].Y + ribHeight));
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X - innerRibLength, data.Preview2DDisks[diskIndex].Points[3].Y));
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X, data.Preview2DDisks[diskIndex].Points[3].Y));
                    // Repeats the first point to close the polygon.
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[3].X + deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[3].Y + ribHeight));
                }
                else if (data.DiskRibModelDatas[ribRowIndex].IsConnectedToRim)
                {
                    // The lower end of a rim-only rib lies on the sloped edge, ribHeight below
                    // Points[0].
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X - deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[0].Y - ribHeight));
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X - outerRibLength, data.Preview2DDisks[diskIndex].Points[0].Y));
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X, data.Preview2DDisks[diskIndex].Points[0].Y));
                    plotGraphicsControl.Series[plotLeftRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[0].X - deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[0].Y - ribHeight));
                }

                // Projections use the unselected line colour and the background fill, so they
                // cover whatever was drawn beneath them.
                plotGraphicsControl.Series[plotLeftRibProjectionIndex].Color = CommonData.UnselectedColor;
                plotGraphicsControl.Series[plotLeftRibProjectionIndex].FillColor = CommonData.BackgroundColor;
            }

            // Если есть правые ребра, то добавляем для них отдельный ряд
            if (data.DiskModelDatas[diskIndex].AreRightRibsEnabled)
            {
                // для сущности диска +1 +1
                int plotRightRibProjectionIndex = entityIndexInPreview + 2;

                // счетчик серий графика
                seriesIndex++;

                if (data.DiskModelDatas[diskIndex].AreLeftRibsEnabled)
                {
                    // With both sides enabled, the left projection takes entityIndexInPreview + 2
                    // and the right one moves to +3. This matches the two increments of
                    // seriesIndex.
                    plotRightRibProjectionIndex++;
                }

                // индекс текущей группы ребер
                int ribRowIndex = data.DiskModelDatas[diskIndex].ConnectedRightDiskRibs[0];

                // Добавление на график ребра
                double outerRibLength = data.DiskRibModelDatas[ribRowIndex].RibOuterLength_rOL;
                double innerRibLength = data.DiskRibModelDatas[ribRowIndex].RibInnerLength_rIL;
                double ribHeight = data.DiskRibModelDatas[ribRowIndex].RibHeight_rH;

                // точка срезаемого угла
                Point2D cuttedCornerPoint = new Point2D(data.Preview2DDisks[diskIndex].Points[2].X, data.Preview2DDisks[diskIndex].Points[2].Y);
                // правая нижняя точка
                Point2D resultRightLowerPoint = new Point2D(data.Preview2DDisks[diskIndex].Points[1].X, data.Preview2DDisks[diskIndex].Points[1].Y);

                double deltaHeight = resultRightLowerPoint.Y - cuttedCornerPoint.Y; // изменение высоты
                // Uses the same similar-triangle scaling along the line from Points[2] to
                // Points[1], so Points[1].Y must differ from Points[2].Y.
                double deltaCornerWidth = (resultRightLowerPoint.X - cuttedCornerPoint.X) * ribHeight / deltaHeight; // изменение ширины выреза

                // This is the right-side counterpart. Lengths are measured rightwards from
                // Points[1] (outer) and Points[2] (inner).
                if (data.DiskRibModelDatas[ribRowIndex].IsConnectedToRim && data.DiskRibModelDatas[ribRowIndex].IsConnectedToHub)
                {
                    // точка 2D начального диска (верхняя левая)
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X, data.Preview2DDisks[diskIndex].Points[0].Y));
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X + outerRibLength, data.Preview2DDisks[diskIndex].Points[1].Y));
                    // нижняя левая
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X + innerRibLength, data.Preview2DDisks[diskIndex].Points[2].Y));
                    // левая верхняя 2D родитель
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, data.Preview2DDisks[diskIndex].Points[3].Y));

                    // Ends at Points[1] to close the polygon.
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X, data.Preview2DDisks[diskIndex].Points[1].Y));
                }
                else if (data.DiskRibModelDatas[ribRowIndex].IsConnectedToHub)
                {
                    // The top of a hub-only rib lies ribHeight above Points[2] along the sloped
                    // edge.
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X + deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[2].Y + ribHeight));
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X + innerRibLength, data.Preview2DDisks[diskIndex].Points[2].Y));
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X, data.Preview2DDisks[diskIndex].Points[2].Y));
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[2].X + deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[2].Y + ribHeight));
                }
                else if (data.DiskRibModelDatas[ribRowIndex].IsConnectedToRim)
                {
                    // The lower end of a rim-only rib lies ribHeight below Points[1] along the
                    // sloped edge.
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X - deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[1].Y - ribHeight));
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X + outerRibLength, data.Preview2DDisks[diskIndex].Points[1].Y));
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X, data.Preview2DDisks[diskIndex].Points[1].Y));
                    plotGraphicsControl.Series[plotRightRibProjectionIndex].Points.Add(new TFlex.Drawing.Point(data.Preview2DDisks[diskIndex].Points[1].X - deltaCornerWidth, data.Preview2DDisks[diskIndex].Points[1].Y - ribHeight));

                }

                // Same colouring as the left projection.
                plotGraphicsControl.Series[plotRightRibProjectionIndex].Color = CommonData.UnselectedColor;
                plotGraphicsControl.Series[plotRightRibProjectionIndex].FillColor = CommonData.BackgroundColor;
            }

            // Получаем коллекцию точек профиля для оси 
            List<Point2D> referencePoints = GetProfileRotationSection(data.Preview2DDisks[diskIndex].Points[1].Y, data.Preview2DDisks[diskIndex].Points[2].Y);

            // Рисуем точки оси
            for (int i = 0; i < referencePoints.Count; i++)
            {
                // The axis profile is built from the Y values of Points[1] and Points[2] and goes
                // into the series just after the rib projections.
                plotGraphicsControl.Series[entityIndexInPreview + seriesIndex].Points.Add(new TFlex.Drawing.Point(referencePoints[i].X, referencePoints[i].Y));
            }

            // начальный ряд правых ребер
            int entityIndexRightRibs = entityIndexInPreview + seriesIndex + 1;

            // Если есть левые ребра, то ряд для правых ребер на 1 ряд дальше
            if (data.DiskModelDatas[diskIndex].AreLeftRibsEnabled)
            {
                // Only the first connected rib row is drawn for each side. FirstOrDefault returns
                // 0 on an empty list, so row 0 would be used in that case.
                int ribRowIndex = data.DiskModelDatas[diskIndex].ConnectedLeftDiskRibs.FirstOrDefault();
                // A row with zero ribs adds no rib series, and later ribs then start at the same
                // index.
                for (int ribIndex = 0; ribIndex < data.DiskRibModelDatas[ribRowIndex].NumberOfRibsInOneRow; ribIndex++)
                {
                    // Each rib gets its own series, so each outline is drawn as a separate line.
                    AddRib(ribIndex, ribRowIndex, entityIndexRightRibs);
                    entityIndexRightRibs++;
                }
            }

            if (data.DiskModelDatas[diskIndex].AreRightRibsEnabled)
            {
                // Right ribs take the series indices that follow the left ribs.
                int ribRowIndex = data.DiskModelDatas[diskIndex].ConnectedRightDiskRibs.FirstOrDefault();
                for (int ribIndex = 0; ribIndex < data.DiskRibModelDatas[ribRowIndex].NumberOfRibsInOneRow; ribIndex++)
                {
                    AddRib(ribIndex, ribRowIndex, entityIndexRightRibs);
                    entityIndexRightRibs++;
                }
            }

            // Both the outline and the axis section are drawn in the unselected colour. Rib
            // outline series keep their existing colour.
            plotGraphicsControl.Series[entityIndexInPreview + 1].Color = CommonData.UnselectedColor;
            plotGraphicsControl.Series[entityIndexInPreview].Color = CommonData.UnselectedColor;
        }
    }
}
