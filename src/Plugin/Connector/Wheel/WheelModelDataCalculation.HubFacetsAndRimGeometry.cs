/*
 * Builds edge facets on wheel hubs and shapes the rim cross-sections of the shared
 * WheelAssembly_wA from the settings in WheelTypeModelData. Hub facets are sized from the
 * universal construction edge and are dropped on any side where they would reach into a connected
 * rim or disk. Rim geometry follows a fixed order: sort connected disks, insert disk and spoke
 * connection points into the first rotation section of each single rim, set tapered slopes, then
 * add facets. The slope steps address section points by the count of connected disks or spoke
 * rows, so they depend on the points inserted before them. Welded wheels skip sorting, connection
 * points and slopes, and every step reports through UpdateGeometryResult, stopping at the first
 * result that is not Ok.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Класс, предназначенный для хранения данных, необходимых для выполнения расчетов 3D-модели, и для выполнения самих расчетов 3D-модели
    /// </summary>
    partial class WheelModelDataCalculation
    {
        #region Методы

        /// <summary>
        /// Метод, предназначенный для добавления фасок (скруглений) в геометрию ступицы
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <returns>Успех выполнения метода</returns>
        internal UpdateGeometryResult AddFacetsToHubGeometry(WheelTypeModelData typeModelData)
        {
            // Collects AddEdgeFacet refusals across all hubs and is checked only after the loop,
            // so every hub is still processed; invalid sizes or disallowed edges instead return at
            // once, leaving facets already added to earlier hubs in place.
            bool isFacetCorrect = true;
            for (int hubIndex = 0; hubIndex < WheelAssembly_wA.numberOfHubs; hubIndex++)
            {
                bool isFacetCorrectNearRims_Left = true; // Корректность фаски относительно ближнего обода
                bool isFacetCorrectNearRims_Right = true; // Корректность фаски относительно дальнего обода
                bool rimIsConnectedToHub = false; // Признак соединения ступицы с ободом
                int countOfConnectedDisks = typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Count; // Количество соединений с дисками
                int countOfConnectedSpokeRows = typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count; // Количество соединений с рядами шпилек

                // With length-angle input, both chamfer leg values are set before Facet1EdgeValue
                // and Facet2EdgeValue are read below. This happens again for every hub on the same
                // shared universal edge.
                if (typeModelData.UniversalConstructionEdge.ParametersType ==
                    FacetParametersType.LengthAngle)
                {
                    typeModelData.UniversalConstructionEdge.SetFacet1EdgeValue();
                    typeModelData.UniversalConstructionEdge.SetFacet2EdgeValue();
                }
                // A chamfered edge gives the left and right hubs different sizes, its two legs;
                // any other edge type uses the radius on both sides. Example: chamfer legs 2 and 3
                // give left 2 and right 3, while a rounded edge of radius 1.5 gives 1.5 for both.
                double hubLeftFacetValue = typeModelData.UniversalConstructionEdge.EdgeType ==
                                                     FacetEdgeType.Chamfered
                    ? typeModelData.UniversalConstructionEdge.Facet1EdgeValue
                    : typeModelData.UniversalConstructionEdge.RadiusValue;
                double hubRightFacetValue = typeModelData.UniversalConstructionEdge.EdgeType ==
                                                      FacetEdgeType.Chamfered
                    ? typeModelData.UniversalConstructionEdge.Facet2EdgeValue
                    : typeModelData.UniversalConstructionEdge.RadiusValue;
                // A negative size on either side ends the whole method with FacetError, even when
                // later hubs would be valid.
                if (hubLeftFacetValue < 0 || hubRightFacetValue < 0)
                {
                    return UpdateGeometryResult.FacetError; // Завершить выполнение метода при неверных данных
                }

                // Each rim is checked against this hub, but only rims listed in the hub's
                // ConnectedRims can disable a facet. Left test: hub origin 10 plus left facet 2
                // gives 12, which is at or past a rim origin of 12, so the left facet is dropped.
                // Right test: a hub ending at 50 minus a right facet of 3 gives 47, which is
                // within a rim ending at 48, so the right facet is dropped.
                for (int rimIndex = 0; rimIndex < WheelAssembly_wA.numberOfRims; rimIndex++)
                {
                    // Reset for every rim so a match found for one rim does not carry over to the
                    // next.
                    rimIsConnectedToHub = false;
                    // A linear search through ConnectedRims, stopping at the first match.
                    for (int i = 0; i < typeModelData.HubModelDatas[hubIndex].ConnectedRims.Count; i++)
                    {
                        if (typeModelData.HubModelDatas[hubIndex].ConnectedRims[i] == rimIndex)
                        {
                            rimIsConnectedToHub = true;
                            break;
                        }
                    }

                    if (WheelAssembly_wA.Hubs[hubIndex].HubOriginXOffsetValue_hOXOV + hubLeftFacetValue >=
                        WheelAssembly_wA.Rims[rimIndex].RimOriginXOffsetValue_rOXOV && rimIsConnectedToHub)
                    {
                        isFacetCorrectNearRims_Left = false;
                    }

                    if (WheelAssembly_wA.Hubs[hubIndex].HubOriginXOffsetValue_hOXOV +
                        WheelAssembly_wA.Hubs[hubIndex].HubLength_hL - hubRightFacetValue <=
                        WheelAssembly_wA.Rims[rimIndex].RimOriginXOffsetValue_rOXOV +
                        WheelAssembly_wA.Rims[rimIndex].RimLength_rL && rimIsConnectedToHub)
                    {
                        isFacetCorrectNearRims_Right = false;
                    }
                }

                // The same two overlap tests run against each connected disk, using its origin and
                // width in place of the rim's origin and length. No connection test is needed
                // because only ConnectedDisks indexes are visited.
                for (int diskIndex = 0; diskIndex < typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Count; diskIndex++)
                {
                    if (WheelAssembly_wA.Hubs[hubIndex].HubOriginXOffsetValue_hOXOV + hubLeftFacetValue >=
                        WheelAssembly_wA.Disks[typeModelData.HubModelDatas[hubIndex].ConnectedDisks[diskIndex]]
                            .DiskOriginXOffsetValue_dOXOV)
                    {
                        isFacetCorrectNearRims_Left = false;
                    }

                    if (WheelAssembly_wA.Hubs[hubIndex].HubOriginXOffsetValue_hOXOV +
                        WheelAssembly_wA.Hubs[hubIndex].HubLength_hL - hubRightFacetValue <=
                        WheelAssembly_wA.Disks[typeModelData.HubModelDatas[hubIndex].ConnectedDisks[diskIndex]]
                            .DiskOriginXOffsetValue_dOXOV +
                        WheelAssembly_wA.Disks[typeModelData.HubModelDatas[hubIndex].ConnectedDisks[diskIndex]]
                            .DiskWidth_dW)
                    {
                        isFacetCorrectNearRims_Right = false;
                    }
                }

                // Each side gets its own copy of the universal edge, and the right copy takes the
                // opposite IsFacetReversed flag, so the same two-leg chamfer faces the other way
                // at the opposite hub end.
                WheelFacetEdge hubLeftFacet = new WheelFacetEdge(typeModelData.UniversalConstructionEdge);
                hubLeftFacet.IsFacetReversed = typeModelData.UniversalConstructionEdge.IsFacetReversed;
                WheelFacetEdge hubRightFacet = new WheelFacetEdge(typeModelData.UniversalConstructionEdge);
                hubRightFacet.IsFacetReversed = !typeModelData.UniversalConstructionEdge.IsFacetReversed;

                // Either outer copy failing IsAllowable ends the method with FacetError before any
                // facet is added to this hub.
                if (!hubLeftFacet.IsAllowable() || !hubRightFacet.IsAllowable())
                {
                    return UpdateGeometryResult.FacetError;
                }

                // Вставка скруглений слева и справа
                if (isFacetCorrectNearRims_Left &&
                    !WheelAssembly_wA.Hubs[hubIndex].AddEdgeFacet(7, hubLeftFacet,
                        false)) // Левое скругление (если скругление закругление, то радиус корректируется)
                {
                    // Reached only when the overlap checks allowed the facet and AddEdgeFacet
                    // refused it. A facet dropped by the overlap checks is simply not added and
                    // does not count as a failure.
                    isFacetCorrect = false;
                }

                if (isFacetCorrectNearRims_Right &&
                    !WheelAssembly_wA.Hubs[hubIndex].AddEdgeFacet(1, hubRightFacet,
                        false)) // Правое скругление (если скругление закругление, то радиус корректируется)
                {
                    isFacetCorrect = false;
                }

                // Скругление краев на валу
                WheelFacetEdge edgeOnShaftSurfaceLeft =
                    typeModelData.HubModelDatas[hubIndex].EdgeOnShaftSurfaceLeft.AreUniversalParametersUsed
                        ? new WheelFacetEdge(typeModelData.UniversalConstructionEdge)
                        : typeModelData.HubModelDatas[hubIndex].EdgeOnShaftSurfaceLeft;
                // A shaft-side edge that uses universal parameters becomes a fresh copy of the
                // universal edge; otherwise the hub's own stored edge object is passed as it is.
                // Unlike the outer facets, these edges are not checked against rims or disks, and
                // their reversal flag is left unchanged.
                WheelFacetEdge edgeOnShaftSurfaceRight =
                    typeModelData.HubModelDatas[hubIndex].EdgeOnShaftSurfaceRight.AreUniversalParametersUsed
                        ? new WheelFacetEdge(typeModelData.UniversalConstructionEdge)
                        : typeModelData.HubModelDatas[hubIndex].EdgeOnShaftSurfaceRight;
                // Both shaft-side edges must pass IsAllowable; one invalid edge returns FacetError
                // for the whole method.
                if (!edgeOnShaftSurfaceLeft.IsAllowable() || !edgeOnShaftSurfaceRight.IsAllowable())
                {
                    return UpdateGeometryResult.FacetError;
                }

                // These two calls pass true as the last argument, while the outer facets pass
                // false. A refusal is recorded and the loop continues.
                if (!WheelAssembly_wA.Hubs[hubIndex].AddEdgeFacet(5, edgeOnShaftSurfaceLeft,
                        true)) // Скругление края ступицы на валу слева
                {
                    isFacetCorrect = false;
                }

                if (!WheelAssembly_wA.Hubs[hubIndex].AddEdgeFacet(3, edgeOnShaftSurfaceRight,
                        true)) // Скругление края ступицы на валу справа
                {
                    isFacetCorrect = false;
                }
            }

            // One or more refusals recorded for any hub turn the overall result into FacetError,
            // even though other facets were added.
            if (!isFacetCorrect)
            {
                return UpdateGeometryResult.FacetError;
            }

            return UpdateGeometryResult.Ok; // Добавление фасок выполнено успешно
        }

        /// <summary>
        /// Метод, предназначенный для обновления геометрии обода
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <returns>Результат обновления геометрии</returns>
        internal UpdateGeometryResult UpdateRimGeometry(WheelTypeModelData typeModelData)
        {
            // Сортировать диски, подключенные к ободу
            SortDisksConnectedToRims(typeModelData);

            // Добавить точки соединений дисков и шпилек
            AddDiskConnectionPointsToRimGeometry(typeModelData);
            // Disk points go in before spoke points. Both steps start inserting at section
            // position 1, so the spoke pairs end up in front of the disk pairs.
            AddSpokesConnectionPointsToRimGeometry(typeModelData);

            // Добавить наклоны и смещения
            UpdateGeometryResult result = AddSlopesToRimGeometry(typeModelData);
            // Slopes run after the connection points because they find section points by index 1 +
            // 2 × count, which assumes the inserted pairs are already in place. A slope failure
            // returns before any facets are added.
            if (result != UpdateGeometryResult.Ok)
            {
                return result;
            }

            // Добавить скругления и фаски
            result = AddFacetsToRimGeometry(typeModelData);
            // A facet failure is returned unchanged. Slope and connection point changes already
            // written to the rims stay in place.
            if (result != UpdateGeometryResult.Ok)
            {
                return result;
            }

            return UpdateGeometryResult.Ok;
        }


        /// <summary>
        /// Метод, предназначенный для сортировки дисков по их номеру в нумерации соединений
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        internal void SortDisksConnectedToRims(WheelTypeModelData typeModelData)
        {
            // Деталь цельная
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                // Welded wheels keep each rim's ConnectedDisks in their stored order.
                return;
            }

            // Resolves each rim's disk indexes to DiskModelData objects and sorts them with the
            // list's default comparison. The indexes are then written back in that order. Example:
            // ConnectedDisks [2, 0], where disk 0 sorts before disk 2, becomes [0, 2].
            for (int rimIndex = 0; rimIndex < WheelAssembly_wA.numberOfRims; rimIndex++)
            {
                List<DiskModelData> connectedDisks = new List<DiskModelData>();
                for (int i = 0; i < typeModelData.RimModelDatas[rimIndex].ConnectedDisks.Count; i++)
                {
                    connectedDisks.Add(typeModelData.DiskModelDatas[typeModelData.RimModelDatas[rimIndex]
                        .ConnectedDisks[i]]);
                }

                connectedDisks.Sort();

                for (int i = 0; i < typeModelData.RimModelDatas[rimIndex].ConnectedDisks.Count; i++)
                {
                    // Если id диска нет в массиве дисков, то могут произойти ошибки дальше
                    if (typeModelData.GetDiskIndexById(connectedDisks.ElementAt(i).ID) != -1)
                    {
                        // Overwrites the index at position i in place, so the list keeps its
                        // length and holds the same disks in sorted order.
                        typeModelData.RimModelDatas[rimIndex].ConnectedDisks[i] =
                            typeModelData.GetDiskIndexById(connectedDisks.ElementAt(i).ID);
                    }
                    else
                    {
                        // An id that GetDiskIndexById cannot find ends the method. This rim is
                        // left partly rewritten and later rims are not sorted at all.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Метод, предназначенный для добавления точек соединений дисков в геометрию обода
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        internal void AddDiskConnectionPointsToRimGeometry(WheelTypeModelData typeModelData)
        {
            // Деталь цельная
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                return;
            }

            for (int rimIndex = 0; rimIndex < WheelAssembly_wA.numberOfRims; rimIndex++)
            {
                // Only Single rims receive connection points, and rims are visited in
                // SortedRimsIndexes order.
                if (typeModelData.RimModelDatas[typeModelData.SortedRimsIndexes[rimIndex]].TypeOfRim == TypeOfRim.Single)
                {
                    Point2D intersectionPoint = new Point2D();
                    int sortedRimIndex = typeModelData.SortedRimsIndexes[rimIndex];
                    // Starts at 1 so new points go after the section's first point. Each connected
                    // disk adds two consecutive points, so two disks fill positions 1 to 4 and
                    // push the section's original points from index 1 four places later.
                    int connectionPointCounter = 1;
                    // Disks are visited in SortedDisksIndexes order, so the order of the pairs
                    // follows that ordering rather than the rim's ConnectedDisks list.
                    for (int sortedDiskIndex = 0; sortedDiskIndex < typeModelData.DiskModelDatas.Length; sortedDiskIndex++)
                    {
                        int diskIndex = typeModelData.SortedDisksIndexes[sortedDiskIndex];
                        // Connection is judged by the disk's first ConnectedRims entry only.
                        if (AreRimAndDiskConnected(typeModelData, sortedRimIndex, diskIndex))
                        {
                            // Вставка задней опоры диска
                            Point2D.LinesIntersection(
                                typeModelData.RimModelDatas[sortedRimIndex].ConnectionInnerConstructionLine,
                                typeModelData.DiskModelDatas[diskIndex].ConnectionLeftConstructionLine,
                                out intersectionPoint);
                            // The section is kept in rim-local coordinates. X is shifted by the
                            // rim's X origin, and the 2D Y becomes Z with Y set to 0. Example:
                            // intersection (120, 40) with rim X origin 100 gives the point (20, 0,
                            // 40).
                            WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                                .Insert(connectionPointCounter, new PipePathPoint(
                                    intersectionPoint.X - typeModelData.RimModelDatas[sortedRimIndex]
                                        .GetRimXOriginValue(), 0, intersectionPoint.Y));
                            connectionPointCounter++;

                            // Вставка опоры со стороны диска
                            Point2D.LinesIntersection(
                                typeModelData.RimModelDatas[sortedRimIndex].ConnectionInnerConstructionLine,
                                typeModelData.DiskModelDatas[diskIndex].ConnectionRightConstructionLine,
                                out intersectionPoint);
                            // The right-side point goes directly after the left one, so each disk
                            // contributes a left-then-right pair.
                            WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                                .Insert(connectionPointCounter, new PipePathPoint(
                                    intersectionPoint.X - typeModelData.RimModelDatas[sortedRimIndex]
                                        .GetRimXOriginValue(), 0, intersectionPoint.Y));
                            connectionPointCounter++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод, предназначенный для проверки, является ли диск ограничивающим выбранный обод за счет соединения
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <param name="rimIndex">Индекс обода</param>
        /// <param name="diskIndex">Индекс диска</param>
        /// <returns>Являются ли обод и диск смежными</returns>
        internal bool AreRimAndDiskConnected(WheelTypeModelData typeModelData, int rimIndex, int diskIndex)
        {
            // A disk with no rims is connected to none. Otherwise only its first listed rim
            // counts, so a disk listed under several rims is matched only to the first.
            if (typeModelData.DiskModelDatas[diskIndex].ConnectedRims.Count == 0)
            {
                return false;
            }

            return typeModelData.DiskModelDatas[diskIndex].ConnectedRims.ElementAt(0) == rimIndex;
        }

        /// <summary>
        /// Метод, предназначенный для добавления точек соединений шпилек в геометрию обода
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        internal void AddSpokesConnectionPointsToRimGeometry(WheelTypeModelData typeModelData)
        {
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                return;
            }

            for (int rimIndex = 0; rimIndex < WheelAssembly_wA.numberOfRims; rimIndex++)
            {
                // Spoke points are added only to Single rims, only when spoke rows exist, and only
                // when the first row's type is Ellipsoidal; the types of later rows are not
                // checked.
                if (typeModelData.RimModelDatas[typeModelData.SortedRimsIndexes[rimIndex]].TypeOfRim == TypeOfRim.Single &&
                    typeModelData.NumberOfSpokeRows != 0 &&
                    typeModelData.SpokeModelDatas[0].TypeOfSpokes == TypeOfSpokes.Ellipsoidal)
                {
                    Point2D intersectionPoint = new Point2D();
                    int sortedRimIndex = typeModelData.SortedRimsIndexes[rimIndex];
                    // Restarts at 1, so spoke pairs are inserted before the disk pairs already
                    // placed at positions 1 onward and push them further along the section.
                    int connectionPointCounter = 1;
                    for (int sortedSpokeRowIndex = 0;
                         sortedSpokeRowIndex < typeModelData.SpokeModelDatas.Length;
                         sortedSpokeRowIndex++)
                    {
                        // Rows are visited in SortedSpokeRowsIndexes order, which sets the order
                        // of the inserted pairs.
                        int spokeRowIndex =
                            typeModelData.SortedSpokeRowsIndexes[
                                sortedSpokeRowIndex]; // Теперь индекс Ряда шпилек (тело из 6 шпилек: тело - единица)
                        if (AreRimAndSpokeConnected(typeModelData, sortedRimIndex, spokeRowIndex))
                        {
                            // Вставка задней опоры шпильки
                            Point2D.LinesIntersection(
                                typeModelData.RimModelDatas[sortedRimIndex].ConnectionInnerConstructionLine,
                                typeModelData.SpokeModelDatas[spokeRowIndex]
                                    .ConnectionLeftConstructionLine, out intersectionPoint);
                            // Same rim-local conversion as for disks, with RimOriginXValue giving
                            // the X shift and the 2D Y stored as Z.
                            WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                                .Insert(connectionPointCounter, new PipePathPoint(
                                    intersectionPoint.X - typeModelData.RimModelDatas[sortedRimIndex].RimOriginXValue, 0,
                                    intersectionPoint.Y));
                            connectionPointCounter++;

                            // Вставка углубления со стороны шпильки
                            Point2D.LinesIntersection(
                                typeModelData.RimModelDatas[sortedRimIndex].ConnectionInnerConstructionLine,
                                typeModelData.SpokeModelDatas[spokeRowIndex]
                                    .ConnectionRightConstructionLine, out intersectionPoint);
                            WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                                .Insert(connectionPointCounter, new PipePathPoint(
                                    intersectionPoint.X - typeModelData.RimModelDatas[sortedRimIndex].RimOriginXValue, 0,
                                    intersectionPoint.Y));
                            connectionPointCounter++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод, предназначенный для проверки, является ли шпилька ограничивающей выбранный обод за счет соединения
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <param name="rimIndex">Индекс обода</param>
        /// <param name="spokeIndex">Индекс шпильки</param>
        /// <returns>Являются ли обод и шпилька смежными</returns>
        internal bool AreRimAndSpokeConnected(WheelTypeModelData typeModelData, int rimIndex, int spokeIndex)
        {
            // Same rule as for disks: empty ConnectedRims means not connected, and otherwise only
            // the first entry is compared.
            if (typeModelData.SpokeModelDatas[spokeIndex].ConnectedRims.Count == 0)
            {
                return false;
            }

            return typeModelData.SpokeModelDatas[spokeIndex].ConnectedRims.ElementAt(0) == rimIndex;
        }

        /// <summary>
        /// Метод, предназначенный для добавления наклонов и смещений в геометрию обода
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <returns>Успех выполнения метода</returns>
        internal UpdateGeometryResult AddSlopesToRimGeometry(WheelTypeModelData typeModelData)
        {
            // Деталь цельная
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                // Welded wheels get no slopes and are reported as Ok with their geometry
                // untouched.
                return UpdateGeometryResult.Ok;
            }

            // Spoke slopes are applied before disk slopes, and the first failure is returned
            // without running the disk step.
            UpdateGeometryResult result = AddSlopesForSpokesToRimGeometry(typeModelData);
            if (result != UpdateGeometryResult.Ok)
            {
                return result;
            }

            result = AddSlopesForDisksToRimGeometry(typeModelData);
            if (result != UpdateGeometryResult.Ok)
            {
                return result;
            }

            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Метод, предназначенный для добавления наклонов и смещений для шпилек в геометрию обода
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <returns>Успех выполнения метода</returns>
        internal UpdateGeometryResult AddSlopesForSpokesToRimGeometry(WheelTypeModelData typeModelData)
        {
            // PatternTaper is accepted from 0 to 80 inclusive. It serves as the angle of the two
            // slope lines below: -PatternTaper on the left and 180 + PatternTaper on the right,
            // which are mirror images of each other.
            if (typeModelData.PatternTaper < 0 || typeModelData.PatternTaper > 80)
            {
                return UpdateGeometryResult.PatternSlopeError;
            }

            for (int rimIndex = 0; rimIndex < WheelAssembly_wA.numberOfRims; rimIndex++)
            {
                if (typeModelData.RimModelDatas[typeModelData.SortedRimsIndexes[rimIndex]].TypeOfRim == TypeOfRim.Single)
                {
                    Point2D intersectionPoint = new Point2D();
                    int sortedRimIndex = typeModelData.SortedRimsIndexes[rimIndex];
                    List<int> connectedSpokes = typeModelData.RimModelDatas[sortedRimIndex].ConnectedSpokes;
                    // With n suitable rows, entityIndex = 1 + 2n is the first point after the
                    // spoke pairs, which this code expects to occupy positions 1 to 2n. Example: n
                    // = 2 gives entityIndex 5.
                    int numbersOfSuitableConnectedToRimSpokesWithoutBack =
                        GetNumberOfSuitableConnectedToRimSpokeRows(typeModelData, sortedRimIndex);
                    int entityIndex = 1 + 2 * numbersOfSuitableConnectedToRimSpokesWithoutBack;
                    int firstConnectedSpokeIndexToRim =
                        GetFirstSuitableConnectedSpokeRowToRim(typeModelData, sortedRimIndex);
                    int lastConnectedSpokeToRim = GetLastSuitableConnectedSpokeRowToRim(typeModelData, sortedRimIndex);
                    double innerSurfaceRadiusLeft = 0;
                    double innerSurfaceRadiusRight = 0;
                    double actualInnerSurfaceRadius = 0;
                    // The first and last row indexes are not used when no suitable spoke row is
                    // connected, so this rim is skipped before they are read.
                    if (numbersOfSuitableConnectedToRimSpokesWithoutBack == 0)
                    {
                        continue;
                    }

                    // A line through section point 0, moved into assembly X by the rim's X offset
                    // and sloped at -PatternTaper, is intersected with the first row's left line.
                    // Only Z of the following points is changed; their X stays where the
                    // connection step put it.
                    Point2D.LinesIntersection(
                        new ConstructionLine(
                            new Point2D(
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0)
                                    .Section.ElementAt(0).X +
                                WheelAssembly_wA.Rims[sortedRimIndex].RimOriginXOffsetValue_rOXOV,
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0)
                                    .Section.ElementAt(0).Z), -typeModelData
                            .PatternTaper),
                        typeModelData.SpokeModelDatas[firstConnectedSpokeIndexToRim].ConnectionLeftConstructionLine,
                        out intersectionPoint);
                    // A null point counts as a failed intersection. It returns PatternSlopeError,
                    // and changes to earlier rims remain.
                    if (intersectionPoint == null)
                    {
                        return UpdateGeometryResult.PatternSlopeError;
                    }

                    WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                        .ElementAt(1).Z = intersectionPoint.Y;
                    if (numbersOfSuitableConnectedToRimSpokesWithoutBack > 1)
                    {
                        WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                            .ElementAt(2).Z = intersectionPoint.Y;
                    }

                    innerSurfaceRadiusLeft = intersectionPoint.Y;
                    // Every spoke row connected to this rim gets an outer diameter of twice the
                    // left intersection height times SpokeOuterDiameterSizeFactor, copied back
                    // into its model data. AdditionalRiffOuterOffset is half the gap between the
                    // rim's inner diameter and that outer diameter. Example: height 200 and factor
                    // 1 give 400, and a rim inner diameter of 420 gives an offset of 10.
                    for (int i = 0; i < WheelAssembly_wA.numberOfSpokeRows; i++)
                    {
                        if (connectedSpokes.Contains(i))
                        {
                            WheelAssembly_wA.Spokes[i].OuterDiameter = intersectionPoint.Y * 2 * WheelConstants.SpokeOuterDiameterSizeFactor;
                            typeModelData.SpokeModelDatas[i].OuterDiameter = WheelAssembly_wA.Spokes[i].OuterDiameter;
                            WheelAssembly_wA.Spokes[i].AdditionalRiffOuterOffset =
                                (WheelAssembly_wA.Rims[sortedRimIndex].RimInnerDiameter_rID -
                                 typeModelData.SpokeModelDatas[i].OuterDiameter) / 2;
                        }
                    }

                    // The mirrored step on the right. A line through point entityIndex at 180 +
                    // PatternTaper meets the last row's right line, and its height goes to point
                    // entityIndex − 1, plus entityIndex − 2 when there are several rows.
                    Point2D.LinesIntersection(
                        new ConstructionLine(
                            new Point2D(
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0)
                                    .Section.ElementAt(entityIndex).X +
                                WheelAssembly_wA.Rims[sortedRimIndex].RimOriginXOffsetValue_rOXOV,
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0)
                                    .Section.ElementAt(entityIndex).Z),
                            180 + typeModelData.PatternTaper),
                        typeModelData.SpokeModelDatas[lastConnectedSpokeToRim].ConnectionRightConstructionLine,
                        out intersectionPoint);
                    if (intersectionPoint == null)
                    {
                        return UpdateGeometryResult.PatternSlopeError;
                    }

                    WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                        .ElementAt(entityIndex - 1).Z = intersectionPoint.Y;
                    if (numbersOfSuitableConnectedToRimSpokesWithoutBack > 1)
                    {
                        WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                            .ElementAt(entityIndex - 2).Z = intersectionPoint.Y;
                    }

                    innerSurfaceRadiusRight = intersectionPoint.Y;
                    // The lower of the two heights is written to points 2 through entityIndex − 3.
                    // Example: n = 2 gives entityIndex 5, so only point 2 is overwritten and point
                    // 3 keeps the right height. For n = 3, points 2, 3 and 4 take the minimum.
                    actualInnerSurfaceRadius = Math.Min(innerSurfaceRadiusLeft, innerSurfaceRadiusRight);
                    if (numbersOfSuitableConnectedToRimSpokesWithoutBack > 1)
                    {
                        for (int i = 2; i < entityIndex - 2; i++)
                        {
                            WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                                .ElementAt(i).Z = actualInnerSurfaceRadius;
                        }
                    }
                }
            }

            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Метод, предназначенный для добавления наклонов и смещений для дисков в геометрию обода
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <returns>Успех выполнения метода</returns>
        internal UpdateGeometryResult AddSlopesForDisksToRimGeometry(WheelTypeModelData typeModelData)
        {
            // The same taper range check as for spokes, repeated because this method uses the same
            // two slope angles.
            if (typeModelData.PatternTaper < 0 || typeModelData.PatternTaper > 80)
            {
                return UpdateGeometryResult.PatternSlopeError;
            }

            for (int rimIndex = 0; rimIndex < WheelAssembly_wA.numberOfRims; rimIndex++)
            {
                if (typeModelData.RimModelDatas[typeModelData.SortedRimsIndexes[rimIndex]].TypeOfRim == TypeOfRim.Single)
                {
                    Point2D intersectionPoint = new Point2D();
                    int sortedRimIndex = typeModelData.SortedRimsIndexes[rimIndex];
                    int numbersOfConnectedDisks = typeModelData.RimModelDatas[sortedRimIndex].ConnectedDisks.Count;
                    // The disk count comes straight from the rim's ConnectedDisks. Example: two
                    // disks give entityIndex 5, the point just past the two disk pairs.
                    int entityIndex = 1 + 2 * numbersOfConnectedDisks;
                    // First and last follow the ConnectedDisks order that SortDisksConnectedToRims
                    // set. With a single disk, both are the same index.
                    int firstConnectedDiskIndex = GetFirstConnectedDiskToRim(typeModelData, sortedRimIndex);
                    int lastConnectedDiskIndex = GetLastConnectedDiskToRim(typeModelData, sortedRimIndex);

                    // When the rim has no connected disks, the first and last disk indexes are -1.
                    // This rim is skipped before they would be used as indexes.
                    if (numbersOfConnectedDisks == 0)
                    {
                        continue;
                    }

                    // The left slope line starts at rim point 0, shifted by GetRimXOffsetValue.
                    // Its intersection with the first disk's left line sets both X and Z of rim
                    // point 1, and moves disk points 0 and 4 to the same spot so the rim and disk
                    // share that corner.
                    Point2D.LinesIntersection(
                        new ConstructionLine(
                            new Point2D(
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0)
                                    .Section.ElementAt(0).X +
                                WheelAssembly_wA.Rims[sortedRimIndex].GetRimXOffsetValue(),
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0)
                                    .Section.ElementAt(0).Z), -typeModelData
                            .PatternTaper),
                        typeModelData.DiskModelDatas[firstConnectedDiskIndex].ConnectionLeftConstructionLine,
                        out intersectionPoint);
                    // A null intersection returns PatternSlopeError. Spoke slopes already written
                    // and earlier rims stay changed.
                    if (intersectionPoint == null)
                    {
                        return UpdateGeometryResult.PatternSlopeError;
                    }

                    WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                        .ElementAt(1).X = intersectionPoint.X - WheelAssembly_wA.Rims[sortedRimIndex].GetRimXOffsetValue();
                    WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                        .ElementAt(1).Z = intersectionPoint.Y;
                    WheelAssembly_wA.Disks[firstConnectedDiskIndex].Parameters.RotationEntitySections.ElementAt(0)
                        .Section.ElementAt(0).X =
                        intersectionPoint.X - WheelAssembly_wA.Disks[firstConnectedDiskIndex].DiskOriginXOffsetValue_dOXOV;
                    WheelAssembly_wA.Disks[firstConnectedDiskIndex].Parameters.RotationEntitySections.ElementAt(0)
                        .Section.ElementAt(0).Z = intersectionPoint.Y;
                    WheelAssembly_wA.Disks[firstConnectedDiskIndex].Parameters.RotationEntitySections.ElementAt(0)
                        .Section.ElementAt(4).X =
                        intersectionPoint.X - WheelAssembly_wA.Disks[firstConnectedDiskIndex].DiskOriginXOffsetValue_dOXOV;
                    WheelAssembly_wA.Disks[firstConnectedDiskIndex].Parameters.RotationEntitySections.ElementAt(0)
                        .Section.ElementAt(4).Z = intersectionPoint.Y;
                    // With two or more disks, rim point 2 takes the first disk's point 1 X
                    // converted from disk-local to rim-local: disk X plus disk offset minus rim
                    // offset. Example: 15 + 50 − 30 = 35.
                    if (numbersOfConnectedDisks >= 2)
                    {
                        WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                            .ElementAt(2).X =
                            WheelAssembly_wA.Disks[firstConnectedDiskIndex].Parameters.RotationEntitySections
                                .ElementAt(0).Section.ElementAt(1).X -
                            WheelAssembly_wA.Rims[sortedRimIndex].GetRimXOffsetValue() +
                            WheelAssembly_wA.Disks[firstConnectedDiskIndex].DiskOriginXOffsetValue_dOXOV;
                    }

                    // The mirrored right side. The result sets rim point entityIndex − 1 and the
                    // last disk's point 1, both in their own local X.
                    Point2D.LinesIntersection(
                        new ConstructionLine(
                            new Point2D(
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections
                                    .ElementAt(0).Section.ElementAt(entityIndex).X +
                                WheelAssembly_wA.Rims[sortedRimIndex].GetRimXOffsetValue(),
                                WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections
                                    .ElementAt(0).Section.ElementAt(entityIndex).Z),
                            180 + typeModelData.PatternTaper),
                        typeModelData.DiskModelDatas[lastConnectedDiskIndex].ConnectionRightConstructionLine,
                        out intersectionPoint);
                    if (intersectionPoint == null)
                    {
                        return UpdateGeometryResult.PatternSlopeError;
                    }

                    WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                            .ElementAt(entityIndex - 1)
                            .X =
                        intersectionPoint.X - WheelAssembly_wA.Rims[sortedRimIndex].GetRimXOffsetValue();
                    WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                        .ElementAt(entityIndex - 1).Z = intersectionPoint.Y;
                    WheelAssembly_wA.Disks[lastConnectedDiskIndex].Parameters.RotationEntitySections.ElementAt(0)
                        .Section.ElementAt(1).X =
                        intersectionPoint.X - WheelAssembly_wA.Disks[lastConnectedDiskIndex].DiskOriginXOffsetValue_dOXOV;
                    WheelAssembly_wA.Disks[lastConnectedDiskIndex].Parameters.RotationEntitySections.ElementAt(0)
                        .Section.ElementAt(1).Z = intersectionPoint.Y;
                    // With two or more disks, rim point entityIndex − 2 takes its X from the last
                    // disk's section, converted to rim-local in the same way as on the left.
                    if (numbersOfConnectedDisks >=2)
                    {
                        WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                            .ElementAt(entityIndex - 2).X =
                            WheelAssembly_wA.Disks[lastConnectedDiskIndex].Parameters.RotationEntitySections
                                .ElementAt(0).Section.ElementAt(0).X -
                            WheelAssembly_wA.Rims[sortedRimIndex].GetRimXOffsetValue() +
                            WheelAssembly_wA.Disks[lastConnectedDiskIndex].DiskOriginXOffsetValue_dOXOV;
                        WheelAssembly_wA.Rims[sortedRimIndex].Parameters.RotationEntitySections.ElementAt(0).Section
                            .ElementAt(entityIndex - 2).X =
                            WheelAssembly_wA.Disks[lastConnectedDiskIndex].Parameters.RotationEntitySections
                                .ElementAt(0).Section.ElementAt(4).X -
                            WheelAssembly_wA.Rims[sortedRimIndex].GetRimXOffsetValue() +
                            WheelAssembly_wA.Disks[lastConnectedDiskIndex].DiskOriginXOffsetValue_dOXOV;
                    }

                    // The disks are checked only after their points have moved. A failed check
                    // returns PatternSlopeError, and the changed geometry is kept.
                    if (!WheelAssembly_wA.Disks[firstConnectedDiskIndex].AreParametersCorrect())
                    {
                        return UpdateGeometryResult.PatternSlopeError;
                    }

                    if (!WheelAssembly_wA.Disks[lastConnectedDiskIndex].AreParametersCorrect())
                    {
                        return UpdateGeometryResult.PatternSlopeError;
                    }
                }
            }

            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Метод, предназначенный для проверки параметров выбранного скругления
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <returns>Корректны ли параметры</returns>
        internal bool CheckBooleanFacetParameters(WheelTypeModelData typeModelData)
        {
            // Returns true for an invalid edge: a rounded edge with a negative radius or a
            // chamfered edge with a negative FacetEdgeValue. Zero passes, and other edge types
            // always pass.
            bool Check(WheelFacetEdge edge)
            {
                return edge.EdgeType == FacetEdgeType.Rounded && edge.RadiusValue < 0 ||
                       edge.EdgeType == FacetEdgeType.Chamfered && edge.FacetEdgeValue < 0;
            }

            // Edges are checked in a fixed order, the universal connection edge first and then
            // every rim, disk, spoke and slot, and the first invalid one returns false. True means
            // no invalid edge was found.
            if (Check(typeModelData.UniversalConnectionEdge))
            {
                return false;
            }

            for (int i = 0; i < typeModelData.RimModelDatas.Length; i++)
            {
                if (Check(typeModelData.RimModelDatas[i].ConnectionEdge))
                {
                    return false;
                }
            }

            for (int i = 0; i < typeModelData.DiskModelDatas.Length; i++)
            {
                if (Check(typeModelData.DiskModelDatas[i].ConnectionEdge))
                {
                    return false;
                }
            }

            for (int i = 0; i < typeModelData.SpokeModelDatas.Length; i++)
            {
                if (Check(typeModelData.SpokeModelDatas[i].ConnectionEdge))
                {
                    return false;
                }
            }

            for (int i = 0; i < typeModelData.SlotModelDatas.Length; i++)
            {
                if (Check(typeModelData.SlotModelDatas[i].ConnectionEdge))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Метод, предназначенный для получения первого диска для соединения с ободом
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <param name="rimIndex">Индекс обода</param>
        /// <returns>Индекс диска</returns>
        internal int GetFirstConnectedDiskToRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            // Returns -1 when the rim has no disks, so callers must check the count before using
            // the result as an index, as AddSlopesForDisksToRimGeometry does.
            if (typeModelData.RimModelDatas[rimIndex].ConnectedDisks.Count == 0)
            {
                return -1;
            }

            return typeModelData.RimModelDatas[rimIndex].ConnectedDisks.ElementAt(0);
        }
        /// <summary>
        /// The same lookup on InnerRimModelDatas. It returns the first stored entry, or -1 when the
        /// list is empty.
        /// </summary>
        internal int GetFirstConnectedDiskToInnerRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            if (typeModelData.InnerRimModelDatas[rimIndex].ConnectedDisks.Count == 0)
            {
                return -1;
            }

            return typeModelData.InnerRimModelDatas[rimIndex].ConnectedDisks.ElementAt(0);
        }

        /// <summary>
        /// Метод, предназначенный для получения последнего смежного с ободом диска
        /// </summary>
        /// <param name="typeModelData">Параметры колеса</param>
        /// <param name="rimIndex">Индекс обода</param>
        /// <returns>Последний диск, смежный с ободом</returns>
        internal int GetLastConnectedDiskToRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            // Returns the last stored entry, or -1 when there are none. With one disk this equals
            // the first, so that disk receives both the left and right slope points.
            if (typeModelData.RimModelDatas[rimIndex].ConnectedDisks.Count == 0)
            {
                return -1;
            }

            return typeModelData.RimModelDatas[rimIndex].ConnectedDisks.ElementAt(
                typeModelData.RimModelDatas[rimIndex].ConnectedDisks.Count - 1);
        }
        /// <summary>
        /// The inner-rim counterpart: the last entry of InnerRimModelDatas' ConnectedDisks, or -1
        /// when the list is empty.
        /// </summary>
        internal int GetLastConnectedDiskToInnerRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            if (typeModelData.InnerRimModelDatas[rimIndex].ConnectedDisks.Count == 0)
            {
                return -1;
            }

            return typeModelData.InnerRimModelDatas[rimIndex].ConnectedDisks.ElementAt(
                typeModelData.InnerRimModelDatas[rimIndex].ConnectedDisks.Count - 1);
        }
        
        #endregion
    }
}
