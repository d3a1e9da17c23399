/*
 * Builds or refreshes the 3D and 2D models of a gear pair inside a document. Change is the entry
 * point. For 3D it creates or reuses the pinion and gear fragments, places them with
 * Fragment3DMover, assigns their materials and updates the GearJoint. For 2D it inserts wheel
 * fragments on a new page with construction geometry (diameter circles, gearing line, contact
 * marker), or on later calls only resizes and moves them. The reference holders of _gearPair are
 * the shared state: they keep the objects created here, and the next call reads them to choose
 * between creating and updating.
 */
using System.Collections.Generic;
using System.Linq;

using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.GeneralUtils;

using TFlex.Configuration;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Изменялка сборки под зубчатую передачу
    /// </summary>
    class AssemblyChanger
    {
        /// <summary>
        /// Document in which every fragment, page, layer and construction element is created and
        /// which RebuildObject regenerates.
        /// </summary>
        protected Document _document;
        /// <summary>
        /// Pair whose reference holders (Pinion, Gear, Pinion2D, Gear2D, diameter circles,
        /// GearingLine, IntersectionCircle and others) receive the created objects; a later Change
        /// finds them there and updates instead of creating.
        /// </summary>
        protected GearPair _gearPair;
        /// <summary>
        /// Пути к фрагментам колес
        /// </summary>
        protected FragmentPaths _fragmentPaths;
        /// <summary>
        /// Типы строимых моделей
        /// </summary>
        private GearingModelTypes _modelTypes;
        /// <summary>
        /// Обработчик файлов
        /// </summary>
        private BuildingElementsGroupHandler _buildingElementsGroupHandler;
        /// <summary>
        /// Only stores its arguments; no document objects are created until Change is called.
        /// </summary>
        public AssemblyChanger(Document document, GearPair gearPair, FragmentPaths fragmentPaths, GearingModelTypes modelTypes)
        {
            _document = document;
            _gearPair = gearPair;
            _fragmentPaths = fragmentPaths;
            _modelTypes = modelTypes;
            // Collects only the 3D fragments newly created in ChangeGearPositions; reused
            // fragments are never added.
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
        }

        /// <summary>
        /// Меняем модели 2D и 3D, подставляем геометрию
        /// </summary>
        internal virtual void Change(GearData gearData, ExternalOperation operation)
        {
            // Index 0 of this list is used for the pinion and index 1 for the gear throughout the
            // class, so it must hold at least two entries.
            List<GearModelData> gearModelDatas = gearData.GearModelDatas;
            // The joint is created before anything moves so that OnPreEditTransform can run before
            // positions change; Change is called on it only after fragments are placed and have
            // materials.
            GearJoint gearJoint = new GearJoint(_document, _gearPair, gearData);
            // The 3D branch runs for every model type except Model2D, so Both builds 3D and then
            // possibly 2D.
            if (_modelTypes != GearingModelTypes.Model2D)
            {
                gearJoint.OnPreEditTransform();
                ChangeGearPositions(gearModelDatas);
                ChangeGearMaterials(_document, _gearPair);
                gearJoint.Change();
            }
            // 2D is built either when only 2D is requested or when the parameters ask for a 2D
            // model alongside 3D; otherwise the 2D fragment references are cleared so the pair
            // stops pointing at old 2D fragments.
            if(_modelTypes == GearingModelTypes.Model2D || _gearPair.Parameters.Has2DModel)
            {
                Create2DModel(_document, gearData, _gearPair, _fragmentPaths);
            }
            else
            {
                _gearPair.Pinion2D.SetReference(null);
                _gearPair.Gear2D.SetReference(null);
            }
            // Regeneration comes before RemoveUnusedObjects, so the joint cleans up against the
            // freshly rebuilt document.
            RebuildObject(_document, _gearPair, operation, _modelTypes);
            gearJoint.RemoveUnusedObjects();
        }

        /// <summary>
        /// Создать или обновить 2D-модель передачи
        /// </summary>
        protected void Create2DModel(Document document, GearData gearData, GearPair gearPair, FragmentPaths fragmentPaths)
        {
            // A null result means either nothing was referenced or the referenced object is not a
            // Fragment.
            Fragment fragmentPinion = gearPair.Pinion2D.GetValue() as Fragment;
            Fragment fragmentGear = gearPair.Gear2D.GetValue() as Fragment;
            // The page and all helper elements are created only when both 2D references are empty;
            // if only one wheel was built earlier, no page is made and the missing wheel is not
            // inserted, only the existing one is updated and moved.
            if (fragmentPinion == null && fragmentGear == null)
            {
                // The new page gets its own colours and millimetre line thickness; the fragments
                // and helper elements below are all placed on it.
                Page page = new Page(document);
                page.Properties.PageColors.SetColors = true;
                page.Properties.PageColors.BackgroundColor = 15;
                page.Properties.Lines.ThicknessRepresentation = LineThicknessRepresentation.Milimeters;
                page.Properties.Lines.Thickness.Value = 0.08;
                page.Properties.Lines.Thickness.Value = 0.04;

                // Добавляем на чертеж фрагменты
                if(CanBuildPinion2D())
                {
                    // Insert2DFragment returns null when the fragment file cannot be opened, so
                    // the reference may be set to null here; the null checks before moving skip
                    // such a wheel.
                    fragmentPinion = Insert2DFragment(document, page, fragmentPaths.Pinion.Path);
                    gearPair.Pinion2D.SetReference(fragmentPinion);
                }
                if(CanBuildGear2D())
                {
                    fragmentGear = Insert2DFragment(document, page, fragmentPaths.Gear.Path);
                    gearPair.Gear2D.SetReference(fragmentGear);
                }

                // Создаем служебные элементы
                Create2DElements(document, gearPair, gearData, page);

                // The page is regenerated once after all fragments and helper elements exist,
                // before their sizes and positions are adjusted below.
                page.Regenerate(true);
            }

            // Runs on both first creation and later calls, so circles created with a placeholder
            // radius get their real diameters here.
            Update2dElements(gearPair, gearData);

            // Позиционируем фрагменты
            List<GearModelData> gearModelDatas = gearData.GearModelDatas;
            // Both the build rule and a non-null fragment are needed, since insertion may have
            // failed.
            if(CanBuildPinion2D() && fragmentPinion != null)
            {
                // The fragment origin is put on the wheel's contour centre, the same point used
                // for the centre node of its diameter circles.
                Move2DFragment(fragmentPinion, gearModelDatas[0].gearData2D.ContourCenterPoint);
            }
            if(CanBuildGear2D() && fragmentGear != null)
            {
                Move2DFragment(fragmentGear, gearModelDatas[1].gearData2D.ContourCenterPoint);
            }
        }

        /// <summary>
        /// True when the pinion has a 3D build type or when only 2D is being built; the 2D creation
        /// and update steps for the pinion all depend on it.
        /// </summary>
        private bool CanBuildPinion2D()
        {
            return _gearPair.Parameters.HasPinion3DBuildType() || _modelTypes == GearingModelTypes.Model2D;
        }

        /// <summary>
        /// Same rule as CanBuildPinion2D, applied to the gear's 3D build type.
        /// </summary>
        private bool CanBuildGear2D()
        {
            return _gearPair.Parameters.HasGear3DBuildType() || _modelTypes == GearingModelTypes.Model2D;
        }

        /// <summary>
        /// Позиционируем выбранный фрагмент
        /// </summary>
        private static void Move2DFragment(Fragment fragment, Point start)
        {
            fragment.StartX = start.X;
            fragment.StartY = start.Y;
        }

        /// <summary>
        /// Обновить служебные 2D-элементы
        /// </summary>
        protected virtual void Update2dElements(GearPair gearPair, GearData data)
        {
            // Each circle is changed only if its holder still has a value. The pitch and working
            // circles and the centre node are touched only when the basic circle exists.
            List<GearModelData> modelDatas = data.GearModelDatas;

            GearData2D gearData2DPinion = modelDatas[0].gearData2D;
            // Used for both the radius and the pattern scale. Example: diameter 40 and module 2
            // give radius 20 and pattern scale 8.
            var module = (double)gearPair.Parameters.Module;
            if(CanBuildPinion2D())
            {
                // The returned basic circle doubles as an existence test and as the source of the
                // centre node shared by all three pinion circles.
                CircleOutline basicDiameterForPinion = UpdateCircleOutline(gearPair.PinionBasicDiameter, gearData2DPinion.GearDiameters.BasicDiameter, module);
                if(basicDiameterForPinion != null)
                {
                    UpdateCircleOutline(gearPair.PinionPitchDiameter, gearData2DPinion.GearDiameters.PitchDiameter, module);
                    UpdateCircleOutline(gearPair.PinionWorkingDiameter, gearData2DPinion.GearDiameters.WorkingDiameter, module);
                    // The three circles of a wheel were created on one shared FreeNode, so setting
                    // it through the basic circle's CenterNode places all three.
                    UpdateNodeCenter(gearData2DPinion, basicDiameterForPinion.CenterNode as FreeNode);
                }
            }

            GearData2D gearData2DGear = modelDatas[1].gearData2D;
            if(CanBuildGear2D())
            {
                CircleOutline basicDiameterForGear = UpdateCircleOutline(gearPair.GearBasicDiameter, gearData2DGear.GearDiameters.BasicDiameter, module);
                if(basicDiameterForGear != null)
                {
                    UpdateCircleOutline(gearPair.GearPitchDiameter, gearData2DGear.GearDiameters.PitchDiameter, module);
                    UpdateCircleOutline(gearPair.GearWorkingDiameter, gearData2DGear.GearDiameters.WorkingDiameter, module);
                    UpdateNodeCenter(gearData2DGear, basicDiameterForGear.CenterNode as FreeNode);
                    // The gearing line and contact point are refreshed only inside the gear
                    // branch, so they stay as they were when the gear's basic circle is missing.
                    UpdateConstructionLine(gearPair.GearingLine, data.GearingLine, (double)gearPair.Parameters.Module);

                    UpdateContactPoint(gearPair, data);
                }
            }
        }

        /// <summary>
        /// Обновить координаты центра окружности
        /// </summary>
        private static void UpdateNodeCenter(GearData2D gearData, FreeNode gearCenterNode)
        {
            // The cast in the caller yields null for a centre that is not a FreeNode, and then
            // nothing is written.
            if(gearCenterNode != null)
            {
                // Coordinates are written only when one differs by the tolerance of
                // Utils.DoublesAreEqual, so an unchanged centre is left untouched.
                if(!Utils.DoublesAreEqual(gearCenterNode.Y.Value, gearData.ContourCenterPoint.Y) ||
                    !Utils.DoublesAreEqual(gearCenterNode.X.Value, gearData.ContourCenterPoint.X))
                {
                    gearCenterNode.X = gearData.ContourCenterPoint.X;
                    gearCenterNode.Y = gearData.ContourCenterPoint.Y;
                }
            }
        }

        /// <summary>
        /// Обновить точку контакта
        /// </summary>
        private static void UpdateContactPoint(GearPair gearPair, GearData gearData)
        {
            // Null when AnalysisPlotData is null; then the contact marker is neither moved nor
            // hidden and keeps its previous state.
            var gearingInfos = gearData.AnalysisPlotData?.GearingInfo;
            if(gearingInfos != null)
            {
                int index = gearPair.Parameters.OperatingCharacteristics.SelectedGearingPosition;
                // An out-of-range selected position is ignored the same way, leaving the marker
                // unchanged.
                if(0 <= index && index < gearingInfos.Count)
                {
                    Point pointContact = gearingInfos[index].ContactPoint;
                    UpdateContactPoint(gearPair.IntersectionCircle, pointContact, (double)gearPair.Parameters.Module);
                }
            }
        }

        /// <summary>
        /// Обновить точку контакта
        /// </summary>
        private static void UpdateContactPoint(ReferenceHolder<CircleOutline> holder, Point contactPoint,
            double module)
        {
            // A contact point of exactly (0, 0) is treated as no contact and the marker is hidden.
            // Any other point moves the circle's centre there and sizes it to 0.1 × module, e.g.
            // module 3 gives radius 0.3.
            CircleOutline outline = holder.Value;
            if(outline != null)
            {
                if(contactPoint.X != 0 || contactPoint.Y != 0)
                {
                    // Assumes the centre is a FreeNode, as created in Create2DElements.
                    FreeNode centerNode = outline.CenterNode as FreeNode;
                    centerNode.X = contactPoint.X;
                    centerNode.Y = contactPoint.Y;
                    outline.Radius = 0.1 * module;
                    TFlexUtils.ShowModelObject(outline);
                    return;
                }
            }
            TFlexUtils.HideModelObject(outline);
        }
        
        /// <summary>
        /// Moves both ends of the gearing line to the computed start and end points and scales its
        /// arrows to 0.1 × module. Example: module 2 gives 0.2, the size CreateConstructionLine
        /// starts with.
        /// </summary>
        private static void UpdateConstructionLine(ReferenceHolder<ConstructionOutline> holder,
            GearingLine gearingLine, double module)
        {
            ConstructionOutline lineOutline = holder.Value;
            if(lineOutline != null)
            {
                double arrowSize = 0.1 * module;
                lineOutline.StartArrowSize = arrowSize;
                lineOutline.EndArrowSize = arrowSize;

                // Both end nodes are assumed to be FreeNodes, as created in Create2DElements.
                FreeNode start = lineOutline.StartNode as FreeNode;
                start.X = gearingLine.Start.X;
                start.Y = gearingLine.Start.Y;
                        
                FreeNode end = lineOutline.EndNode as FreeNode;
                end.X = gearingLine.End.X;
                end.Y = gearingLine.End.Y;
            }
        }
        
        /// <summary>
        /// Sets radius to half the diameter and pattern scale to 4 × module. Returns the possibly
        /// null outline so callers can skip dependent updates.
        /// </summary>
        private static CircleOutline UpdateCircleOutline(ReferenceHolder<CircleOutline> holder,
            double diameter, double module)
        {
            CircleOutline circleOutline = holder.Value;
            if(circleOutline != null)
            {
                circleOutline.Radius = 0.5 * diameter;
                circleOutline.PatternScale = 4 * module;
            }
            return circleOutline;
        }

        /// <summary>
        /// Returns the first layer whose name matches exactly, using ordinal case-sensitive
        /// comparison, or null when none does.
        /// </summary>
        internal static Layer GetLayerByName(Document document, string name)
        {
            foreach(Layer layer in document.GetLayers())
            {
                if(layer.Name.Equals(name))
                {
                    return layer;
                }
            }
            return null;
        }

        /// <summary>
        /// Создаем геометрию эвольвентного зацепления
        /// </summary>
        protected virtual void Create2DElements(Document document, GearPair gearPair, GearData gearData, Page page)
        {
            // Every helper element below goes on this one layer, which is reused when it already
            // exists.
            Layer layer = CreateInvisibleLayer(document);
            List<GearModelData> modelDatas = gearData.GearModelDatas;

            // 1. Окружности диаметров колес
            if(CanBuildPinion2D())
            {
                // One centre node is created per wheel and shared by its basic, pitch and working
                // circles.
                Point contourCenterPointPinion = modelDatas[0].gearData2D.ContourCenterPoint;
                FreeNode centerPinion = new FreeNode(document, contourCenterPointPinion.X, contourCenterPointPinion.Y)
                {
                    Page = page,
                    Layer = layer
                };
                // All three circles start with the basic-diameter radius; Update2dElements then
                // sets each to its own diameter.
                gearPair.PinionBasicDiameter.SetReference(MakeBasicDiameter(document, page, centerPinion, modelDatas[0].gearData2D, layer));
                gearPair.PinionPitchDiameter.SetReference(MakePitchDiameter(document, page, centerPinion, modelDatas[0].gearData2D, layer));
                gearPair.PinionWorkingDiameter.SetReference(MakeWorkingDiameter(document, page, centerPinion, modelDatas[0].gearData2D, layer));
            }

            Point contourCenterPointGear = modelDatas[1].gearData2D.ContourCenterPoint;
            if(CanBuildGear2D())
            {
                FreeNode centerGear = new FreeNode(document, contourCenterPointGear.X, contourCenterPointGear.Y)
                {
                    Page = page,
                    Layer = layer
                };
                gearPair.GearBasicDiameter.SetReference(MakeBasicDiameter(document, page, centerGear, modelDatas[1].gearData2D, layer));
                gearPair.GearPitchDiameter.SetReference(MakePitchDiameter(document, page, centerGear, modelDatas[1].gearData2D, layer));
                gearPair.GearWorkingDiameter.SetReference(MakeWorkingDiameter(document, page, centerGear, modelDatas[1].gearData2D, layer));
            }

            // 2. Геометрия зацепления зубчатых колес
            if(CanBuildPinion2D() && CanBuildGear2D())
            {
                GearingLine gearingLine = gearData.GearingLine;
                FreeNode start = new FreeNode(document, gearingLine.Start.X, gearingLine.Start.Y)
                {
                    Page = page,
                    Layer = layer
                };
                FreeNode end = new FreeNode(document, gearingLine.End.X, gearingLine.End.Y)
                {
                    Page = page,
                    Layer = layer
                };
                ConstructionOutline lineOnPlaneOfAction = CreateConstructionLine(document, page, layer, start, end);
                gearPair.GearingLine.SetReference(lineOnPlaneOfAction);
            }

            // 3. Точка контакта
            if(CanBuildPinion2D() && CanBuildGear2D())
            {
                // The constructor radius 3.0 is overridden to 0.2 by the initializer. The circle
                // starts hidden at the origin until UpdateContactPoint moves and shows it.
                CircleOutline circlePoint = new CircleOutline(document,
                    new FreeNode(document, 0, 0), 3.0)
                {
                    Page = page,
                    Layer = layer,
                    Color = 12,
                    Radius = 0.2,
                    Priority = 1
                };
                TFlexUtils.HideModelObject(circlePoint);
                
                // A solid fill is added whose only contour is the intersection circle, so it
                // covers exactly that circle; it is hidden at creation.
                Area area = new Area(document)
                {
                    HatchStep1 = 0.1,
                    Priority = 1,
                    Color = 12,
                    FillStyle = AreaFillStyle.Solid,
                    Layer = layer,
                    Page = page
                };
                _ = new OutlineContourSegment(area.AppendContour())
                {
                    Outline = circlePoint
                };
                TFlexUtils.HideModelObject(area);

                gearPair.IntersectionArea.SetReference(area);
                gearPair.IntersectionCircle.SetReference(circlePoint);

                // A second hidden circle is kept in the ContactPoint holder, separate from the
                // intersection circle that UpdateContactPoint drives.
                CircleOutline circleContact = new CircleOutline(document,
                    new FreeNode(document, 0, 0), 3.0)
                {
                    Page = page,
                    Layer = layer,
                    Color = 12,
                    Radius = 0.2,
                    Priority = 1
                };
                gearPair.ContactPoint.SetReference(circleContact);
                TFlexUtils.HideModelObject(circleContact);
            }
        }

        /// <summary>
        /// Создаем линию
        /// </summary>
        protected virtual ConstructionOutline CreateConstructionLine(Document document, Page page, Layer layer, FreeNode start, FreeNode end)
        {
            // Initial arrow size 0.2; UpdateConstructionLine later rescales both arrows to 0.1 ×
            // module.
            ConstructionOutline lineOutline = new ConstructionOutline(document, start, end)
            {
                Layer = layer,
                Page = page,
                StartArrowType = 9,
                StartArrowSize = 0.2,
                EndArrowType = 9,
                EndArrowSize = 0.2
            };
            return lineOutline;
        }

        /// <summary>
        /// Находим или создаем слой элементов зацепления
        /// </summary>
        protected static Layer CreateInvisibleLayer(Document document)
        {
            // A layer with the expected name is reused, so repeated builds do not add duplicate
            // layers.
            Layer layer = GetLayerByName(document, Constants.GearingElementsLayerName);
            if(layer == null)
            {
                layer = new Layer(document)
                {
                    Name = Constants.GearingElementsLayerName
                };
            }
            return layer;
        }

        /// <summary>
        /// The three diameter circles differ only in colour index; each gets its real radius later
        /// in Update2dElements.
        /// </summary>
        protected virtual CircleOutline MakeBasicDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            return MakeCircleOutline(document, page, center, data, layer, 10);
        }

        protected virtual CircleOutline MakePitchDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            return MakeCircleOutline(document, page, center, data, layer, 12);
        }

        protected virtual CircleOutline MakeWorkingDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            return MakeCircleOutline(document, page, center, data, layer, 1);
        }

        private static CircleOutline MakeCircleOutline(Document document, Page page, FreeNode center, GearData2D data, Layer layer, int color)
        {
            // Radius starts at the basic diameter for every kind of circle. The initial pattern
            // scale 4 is later replaced by 4 × module.
            CircleOutline circine = new CircleOutline(document, center, 0.5 * data.GearDiameters.BasicDiameter)
            {
                Page = page,
                Style = OutlineStyle.DashDot,
                PatternName = "HIDDEN",
                PatternScale = 4,
                Color = color,
                StartArrowType = 28,
                EndArrowType = 28,
                Layer = layer,
                Priority = 1
            };
            return circine;
        }

        /// <summary>
        /// Вставляем 2D-фрагмент колеса
        /// </summary>
        private static Fragment Insert2DFragment(Document document, Page page, string fragmentPath)
        {
            // The fragment document is opened only to read its pages and is disposed when the
            // block ends; the inserted Fragment refers to the file by path.
            using (Document fragmentDocument = Application.OpenFragmentDocument(fragmentPath))
            {
                if (fragmentDocument == null)
                {
                    // On failure an error with the path is shown and null is returned; callers
                    // store that null as the reference.
                    AlertUtils.ShowError(Plugin.Properties.Resources.IDS_NotOpenDocumentMsg + ": " + fragmentPath);
                    return null;
                }

                Fragment fragment = new Fragment(document, fragmentPath)
                {
                    Page = page
                };

                // When the named page exists the fragment shows it; otherwise the fragment's page
                // is left at its default.
                Page workplanePage = FindPage(fragmentDocument, Constants.frontWorkplanePageName);
                if (workplanePage != null)
                {
                    fragment.FragmentDocumentPage = workplanePage;
                }

                return fragment;
            }
        }

        /// <summary>
        /// Ищем лист с именем fragmentPageName
        /// </summary>
        private static Page FindPage(Document fragmentDocument, string fragmentPageName)
        {
            // Returns the first page whose name matches exactly, or null.
            foreach (Page page in fragmentDocument.GetPages())
            {
                if (page.Name.Equals(fragmentPageName))
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// Меняем материал фрагментов-колес
        /// </summary>
        private static void ChangeGearMaterials(Document document, GearPair gearPair)
        {
            // Only wheels with a 3D build type get a material, taken from the library by the
            // material's name.
            if(gearPair.Parameters.HasPinion3DBuildType())
            {
                ChangeFragmentMaterial(document, gearPair.Pinion.Value, gearPair.Parameters.OperatingCharacteristics.PinionMaterial);
            }
            if(gearPair.Parameters.HasGear3DBuildType())
            {
                ChangeFragmentMaterial(document, gearPair.Gear.Value, gearPair.Parameters.OperatingCharacteristics.GearMaterial);
            }
        }

        /// <summary>
        /// Меняем материал выбранного фрагмента
        /// </summary>
        private static void ChangeFragmentMaterial(Document document, Fragment3D fragment, GearMaterial material)
        {
            // A missing 3D fragment is skipped, e.g. a wheel not created because it is in
            // tooth-cavity prototype mode.
            if(fragment == null)
            {
                return;
            }
            fragment.Material = Material.GetFromLibrary(document, material.Name);
        }

        // Инициализация положений шестерок в операции
        private void ChangeGearPositions(List<GearModelData> modelData)
        {
            Fragment3D pinion = null;
            Fragment3D gear = null;
            // If either 3D reference exists, existing fragments are reused and none are created,
            // even when the other reference is empty.
            if (_gearPair.Pinion.GetValue() != null || _gearPair.Gear.GetValue() != null)
            {
                // A wheel in tooth-cavity prototype mode is left null here, so the mover does not
                // place it.
                if (_gearPair.Parameters.PrototypeMode.FirstObject != GearPrototypeMode.ToothCavities)
                {
                    pinion = _gearPair.Pinion.GetValue() as Fragment3D;
                }
                if (_gearPair.Parameters.PrototypeMode.SecondObject != GearPrototypeMode.ToothCavities)
                {
                    gear = _gearPair.Gear.GetValue() as Fragment3D;
                }
            }
            else
            {
                if (_gearPair.Parameters.PrototypeMode.FirstObject != GearPrototypeMode.ToothCavities && _gearPair.Parameters.HasPinion3DBuildType())
                {
                    // New fragments are created only when neither reference exists and the wheel
                    // has a 3D build type.
                    pinion = new Fragment3D(_fragmentPaths.Pinion.Path, _document)
                    {
                        IncludeInNewBom = IncludeInBom.According
                    };
                    // Storing the link makes PrototypePath.Path follow the fragment's link from
                    // now on instead of the initial path.
                    _fragmentPaths.Pinion.UpdateLink(pinion.FileLink);
                    _buildingElementsGroupHandler.Fragments.Add(pinion);
                    _gearPair.Pinion.SetReference(pinion);
                }

                if (_gearPair.Parameters.PrototypeMode.SecondObject != GearPrototypeMode.ToothCavities && _gearPair.Parameters.HasGear3DBuildType())
                {
                    gear = new Fragment3D(_fragmentPaths.Gear.Path, _document)
                    {
                        IncludeInNewBom = IncludeInBom.According
                    };
                    _fragmentPaths.Gear.UpdateLink(gear.FileLink);
                    _buildingElementsGroupHandler.Fragments.Add(gear);
                    _gearPair.Gear.SetReference(gear);
                }
            }

            // Either wheel may be null. The old transform and fixing are removed before moving and
            // then rotating, so the new placement is applied from a clean state.
            Fragment3DMover mover = new Fragment3DMover(_document, modelData, _gearPair, pinion, gear);
            mover.DeleteTransform();
            mover.DeleteFixing();
            mover.MoveFragments();
            mover.RotateFragments();
        }

        /// <summary>
        /// Перестроить данные для проектирования зубчатой передачи
        /// </summary>
        private static void RebuildObject(Document document, GearPair gearPair, ExternalOperation operation,
            GearingModelTypes gearingModel = GearingModelTypes.Both)
        {
            // A full regeneration that also updates all links refreshes the whole document,
            // including linked fragments, before the pair is handed to the operation.
            RegenerateOptions regenerateOptions = new RegenerateOptions
            {
                Full = true,
                UpdateAllLinks = true
            };
            document.Regenerate(regenerateOptions);
            // In 2D-only mode no data is copied into the operation.
            if(gearingModel != GearingModelTypes.Model2D)
            {
                // The operation's volatile object is expected to be a GearPair. It takes the
                // parameters through Assign and the object references through ApplyReferences,
                // after which the local pair's references are revoked.
                var gearPairInObject = operation.VolatileObject as GearPair;
                gearPairInObject.Assign(gearPair);
                gearPairInObject.ApplyReferences(gearPair);
                gearPair.RevokeReferences();
            }
        }
    }
}
