/*
 * Works out, in place on a WheelTypeModelData, where the wheel's parts meet and how they are
 * shaped, then copies the result into a WheelAssembly. Boolean joins are switched off where a hub,
 * rim or disk has a connection construction line that meets the axis at the same X as another
 * part's. Disk diameters, positions and slope angles are derived from the first connected hub and
 * rim, and spoke and disk-rib origins and heights from hub and rim radii. UpdateDisks must run
 * before UpdateDiskRibs, because ribs read the disk origin, width and slope angle. Parts refer to
 * each other by index into the model data arrays, taken from their connection lists.
 */
using System;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Sets the applicability of boolean connection creation based on ConstructionLine XValueIntersectionWithAxis
        /// </summary>
        /// <param name="typeModelData"></param>
        internal void SetBooleanConnectionApplicability(WheelTypeModelData typeModelData)
        {
            // For every rim, appends one flag per hub to IsBooleanConnectionWithHubCreated, in hub
            // order, so entry j belongs to hub j. The list is appended to, never cleared, so a
            // second run adds another full set of entries.
            void CheckHubsAndRims()
            {
                bool areBooleanConnectionsCreated;                

                for (int i = 0; i < typeModelData.RimModelDatas.Length; i++)
                {
                    // Reset for each rim, so one rim's clash never marks another rim.
                    areBooleanConnectionsCreated = true;

                    for (int j = 0; j < typeModelData.HubModelDatas.Length; j++)
                    {
                        // A clash is only the left or right construction line of both parts
                        // meeting the axis at the same X, within PrecisionAllowance. For the hub,
                        // only the first construction line on each side is compared.
                        if (Utilities.DoublesAreEqual(typeModelData.HubModelDatas[j].ConnectionLeftConstructionLine.ElementAt(0).XValueIntersectionWithAxis, typeModelData.RimModelDatas[i].ConnectionLeftConstructionLine.XValueIntersectionWithAxis, WheelConstants.PrecisionAllowance)
                        || Utilities.DoublesAreEqual(typeModelData.HubModelDatas[j].ConnectionRightConstructionLine.ElementAt(0).XValueIntersectionWithAxis, typeModelData.RimModelDatas[i].ConnectionRightConstructionLine.XValueIntersectionWithAxis, WheelConstants.PrecisionAllowance))
                        {
                            // A clash counts only when this hub is among the rim's connected hubs.
                            // A coinciding but unconnected hub still gets true.
                            if (typeModelData.RimModelDatas[i].ConnectedHubs.Contains(j))
                            {
                                typeModelData.RimModelDatas[i].IsBooleanConnectionWithHubCreated.Add(false);
                                areBooleanConnectionsCreated = false;
                                // The wheel-wide suppression flag is only ever set here, never
                                // cleared, so one clash anywhere leaves it true for the whole
                                // wheel.
                                typeModelData.AreBooleanConnectionsSuppressed = true;
                            }
                            else
                            {
                                typeModelData.RimModelDatas[i].IsBooleanConnectionWithHubCreated.Add(true);
                            }
                        }
                        else
                        {
                            typeModelData.RimModelDatas[i].IsBooleanConnectionWithHubCreated.Add(true);
                        }                       
                    }
                    // True only if no connected hub clashed with this rim.
                    typeModelData.RimModelDatas[i].AreBooleanConnectionsWithHubCreated = areBooleanConnectionsCreated;
                }
                return;
            }

            // Checks only disks whose slope angle equals 90 degrees, that is radial disks. Other
            // disks get no flags and keep their previous AreBooleanConnectionsCreated. Each
            // checked disk's IsBooleanConnectionCreated gets all hub entries first and then all
            // rim entries.
            void CheckDisks()
            {
                bool areBooleanConnectionsCreated; //used to check if connections between hubs, disks and rims will be created. A quick showstopper
                for (int i = 0; i < typeModelData.DiskModelDatas.Length; i++)
                {
                    if (GeneralUtils.Utils.DoublesAreEqual(typeModelData.DiskModelDatas[i].DiskSlopeAngle_dSA, 90))
                    {
                        areBooleanConnectionsCreated = true;

                        for (int j = 0; j < typeModelData.HubModelDatas.Length; j++)
                        {
                            // Unlike the rim check, a hub clash here suppresses the join whether
                            // or not the hub is connected to the disk.
                            if (Utilities.DoublesAreEqual(typeModelData.HubModelDatas[j].ConnectionLeftConstructionLine.ElementAt(0).XValueIntersectionWithAxis, typeModelData.DiskModelDatas[i].ConnectionLeftConstructionLine.XValueIntersectionWithAxis, WheelConstants.PrecisionAllowance)
                            || Utilities.DoublesAreEqual(typeModelData.HubModelDatas[j].ConnectionRightConstructionLine.ElementAt(0).XValueIntersectionWithAxis, typeModelData.DiskModelDatas[i].ConnectionRightConstructionLine.XValueIntersectionWithAxis, WheelConstants.PrecisionAllowance))
                            {                                
                                typeModelData.DiskModelDatas[i].IsBooleanConnectionCreated.Add(false);
                                areBooleanConnectionsCreated = false;
                                typeModelData.AreBooleanConnectionsSuppressed = true;
                            }
                            else
                            {
                                typeModelData.DiskModelDatas[i].IsBooleanConnectionCreated.Add(true);
                            }
                        }

                        // Rim flags follow the hub flags, so rim k's entry sits at index
                        // HubModelDatas.Length + k.
                        for (int k = 0; k < typeModelData.RimModelDatas.Length; k++)
                        {
                            if (Utilities.DoublesAreEqual(typeModelData.RimModelDatas[k].ConnectionLeftConstructionLine.XValueIntersectionWithAxis, typeModelData.DiskModelDatas[i].ConnectionLeftConstructionLine.XValueIntersectionWithAxis, WheelConstants.PrecisionAllowance)
                            || Utilities.DoublesAreEqual(typeModelData.RimModelDatas[k].ConnectionRightConstructionLine.XValueIntersectionWithAxis, typeModelData.DiskModelDatas[i].ConnectionRightConstructionLine.XValueIntersectionWithAxis, WheelConstants.PrecisionAllowance))
                            {                                
                                typeModelData.DiskModelDatas[i].IsBooleanConnectionCreated.Add(false);
                                areBooleanConnectionsCreated = false;
                                typeModelData.AreBooleanConnectionsSuppressed = true;
                            }
                            else
                            {
                                typeModelData.DiskModelDatas[i].IsBooleanConnectionCreated.Add(true);
                            }
                        }
                        // False if any hub or rim clashed with this disk.
                        typeModelData.DiskModelDatas[i].AreBooleanConnectionsCreated = areBooleanConnectionsCreated;
                    }
                }
                return;
            }
            // Rims are checked before disks. Both checks can set the wheel-wide suppression flag.
            CheckHubsAndRims();
            CheckDisks();
        }

        /// <summary>
        /// Returns false if any disk that has a hub ends up not meeting its hub, its single rim or
        /// its inner rim. Disks without a connected hub are skipped and do not affect the result.
        /// </summary>
        internal bool UpdateDisks(WheelTypeModelData typeModelData)
        {
            // A connected rim takes precedence over an inner rim. With neither,
            // DiskOuterDiameter_dOD keeps its earlier value.
            void SetOuterDiskDiameter(int currentDiskIndex)
            {
                // DiskOuterDiameter_dOD
                if (typeModelData.DiskModelDatas[currentDiskIndex].ConnectedRims.Count != 0)
                {
                    typeModelData.DiskModelDatas[currentDiskIndex].DiskOuterDiameter_dOD = typeModelData.RimModelDatas[typeModelData.DiskModelDatas[currentDiskIndex].ConnectedRims.ElementAt(0)].RimInnerDiameter_rID;
                }
                else if (typeModelData.DiskModelDatas[currentDiskIndex].ConnectedInnerRims.Count != 0)
                {
                    typeModelData.DiskModelDatas[currentDiskIndex].DiskOuterDiameter_dOD = typeModelData.InnerRimModelDatas[typeModelData.DiskModelDatas[currentDiskIndex].ConnectedInnerRims.ElementAt(0)].InnerRimInnerDiameter_rID;
                }
            }

            // Takes the first connected hub's outer diameter, so the disk's inner edge sits on the
            // hub surface. With no hub, the value is left unchanged.
            void SetInnerDiskDiameter(int currentDiskIndex)
            {
                // DiskInnerDiameter_dID
                if (typeModelData.DiskModelDatas[currentDiskIndex].ConnectedHubs.Count != 0)
                {
                    var hubCurrentIndex = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedHubs.FirstOrDefault();
                    typeModelData.DiskModelDatas[currentDiskIndex].DiskInnerDiameter_dID = typeModelData.HubModelDatas[hubCurrentIndex.EntityIndex].HubOuterDiameter_hOD;
                }                
            }

            // Places the disk along X and, when it joins both a hub and a rim, derives its slope
            // angle. It relies on the diameters having been set first.
            void CalculateDiskPosition(int currentDiskIndex)
            {
                double diskSlopeAngle_dSA;
                double diskXOriginValue;

                int hubCurrentIndex = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedHubs.Count > 0 ? typeModelData.DiskModelDatas[currentDiskIndex].ConnectedHubs.FirstOrDefault().EntityIndex : -1;
                // With an empty rim list, FirstOrDefault yields 0, so rim 0 is read.
                int rimCurrentIndex = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedRims.FirstOrDefault();

                double diskRimOffset;
                double diskHubOffset;

                // Snapping centres the disk within the rim length. For example, rim length 100 and
                // disk width 20 give 50 - 10 = 40. Otherwise the disk's own outer offset is used,
                // still less half the disk width.
                if (typeModelData.DiskModelDatas[currentDiskIndex].SnapToRimMiddle)
                {
                    diskRimOffset = (typeModelData.RimModelDatas[rimCurrentIndex].RimLength_rL / 2.0) - typeModelData.DiskModelDatas[currentDiskIndex].DiskWidth_dW / 2;
                }
                else
                {
                    diskRimOffset = typeModelData.DiskModelDatas[currentDiskIndex].DiskOuterLocalOffsetXValue - typeModelData.DiskModelDatas[currentDiskIndex].DiskWidth_dW / 2;
                }

                // Same rule at the hub end: half the hub length less half the disk width, or the
                // inner local offset less half the disk width.
                if (typeModelData.DiskModelDatas[currentDiskIndex].SnapToHubMiddle)
                {
                    diskHubOffset = typeModelData.HubModelDatas[hubCurrentIndex].HubLength_hL / 2 - typeModelData.DiskModelDatas[currentDiskIndex].DiskWidth_dW / 2;
                }
                else
                {
                    diskHubOffset = typeModelData.DiskModelDatas[currentDiskIndex].DiskInnerLocalOffsetXValue - (typeModelData.DiskModelDatas[currentDiskIndex].DiskWidth_dW / 2);
                }                

                // DiskOriginXValue
                //Connections Between Disk and Hub
                if (typeModelData.DiskModelDatas[currentDiskIndex].TypeOfDiskConnectionToHub != TypeOfDiskConnectionToEntity.None)
                {
                    hubCurrentIndex = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedHubs.FirstOrDefault().EntityIndex;
                    // When joined to a hub, the disk origin is the hub origin plus the hub-side
                    // offset.
                    typeModelData.DiskModelDatas[currentDiskIndex].DiskOriginXValue = typeModelData.HubModelDatas[hubCurrentIndex].GetHubXOriginValue()+ diskHubOffset;

                    //Connections between Disk and Rim
                    if (typeModelData.DiskModelDatas[currentDiskIndex].TypeOfDiskConnectionToRim != TypeOfDiskConnectionToEntity.None)
                    {
                        rimCurrentIndex = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedRims.FirstOrDefault();

                        // DiskSlopeAngle_dSA                    
                        diskSlopeAngle_dSA = Math.Atan2
                            ((typeModelData.DiskModelDatas[currentDiskIndex].DiskOuterDiameter_dOD - typeModelData.DiskModelDatas[currentDiskIndex].DiskInnerDiameter_dID) / 2,
                            typeModelData.RimModelDatas[rimCurrentIndex].GetRimXOriginValue() + diskRimOffset - typeModelData.HubModelDatas[hubCurrentIndex].GetHubXOriginValue() - diskHubOffset);
                        // The angle is atan2 of the radial rise over the axial run between the
                        // rim-side and hub-side points. For example, dOD 400 and dID 100 give a
                        // rise of 150; rim X 110 plus offset 40, less hub X 0 and offset 0, gives
                        // a run of 150. The result is atan2(150, 150) = 45 degrees. A run of 0
                        // gives 90 degrees.
                        typeModelData.DiskModelDatas[currentDiskIndex].DiskSlopeAngle_dSA = Utilities.ToDegrees(diskSlopeAngle_dSA);
                    }                    
                }
                //Connections Between Disk and Rim
                else
                {
                    if (typeModelData.DiskModelDatas[currentDiskIndex].TypeOfDiskConnectionToRim != TypeOfDiskConnectionToEntity.None)
                    {
                        rimCurrentIndex = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedRims.FirstOrDefault();
                        // With no hub, the disk's X position is fixed at the rim end.
                        diskXOriginValue = typeModelData.RimModelDatas[rimCurrentIndex].GetRimXOriginValue() + diskRimOffset;

                        // Steps back from the rim point by the rise divided by the tangent of the
                        // stored slope angle. For example, dOD 400, dID 100 and 45 degrees give
                        // 300 / (2 * 1) = 150 to the left. At 90 degrees the step is about 0.
                        typeModelData.DiskModelDatas[currentDiskIndex].DiskOriginXValue = diskXOriginValue - ((typeModelData.DiskModelDatas[currentDiskIndex].DiskOuterDiameter_dOD - typeModelData.DiskModelDatas[currentDiskIndex].DiskInnerDiameter_dID) / (2 * Math.Tan(Utilities.ToRadians(typeModelData.DiskModelDatas[currentDiskIndex].DiskSlopeAngle_dSA))));
                    }
                }
            }

            bool areDisksIntersecting = true;
            for (int i = 0; i < typeModelData.NumberOfDisks; i++)
            {
                // -1 marks a disk with no hub. Such disks are skipped below.
                int hubCurrentIndex = typeModelData.DiskModelDatas[i].ConnectedHubs.Count > 0 ? typeModelData.DiskModelDatas[i].ConnectedHubs.FirstOrDefault().EntityIndex : -1;
                int rimCurrentIndex = typeModelData.DiskModelDatas[i].ConnectedRims.FirstOrDefault();
                int innerRimCurrentIndex = typeModelData.DiskModelDatas[i].ConnectedInnerRims.FirstOrDefault();

                if (hubCurrentIndex != -1)
                {
                    // The result of this first call is discarded. Only the second call, made after
                    // the geometry is rebuilt, decides the outcome.
                    AreHubAndDiskIntersected(typeModelData, hubCurrentIndex, i);
                    // Diameters must be set before CalculateDiskPosition, because the slope and
                    // back-step formulas read dOD and dID.
                    SetOuterDiskDiameter(i);
                    SetInnerDiskDiameter(i);
                    CalculateDiskPosition(i);

                    // Rebuilt after the new position and diameters, so the intersection checks
                    // below see current lines.
                    typeModelData.DiskModelDatas[i].RecalculateConstructionLines();

                    // A return value of -1 from the hub check means the disk and hub do not meet.
                    if (AreHubAndDiskIntersected(typeModelData, hubCurrentIndex, i) == -1)
                    {
                        areDisksIntersecting = false;
                    }
                    // The rim type selects the check: a single rim is checked against the disk,
                    // any other type checks the first connected inner rim instead.
                    if (typeModelData.RimModelDatas[rimCurrentIndex].TypeOfRim == TypeOfRim.Single)
                    {
                        if (!AreRimAndDiskIntersected(typeModelData, rimCurrentIndex, i))
                        {
                            areDisksIntersecting = false;
                        }
                    }
                    else
                    {
                        if (!AreInnerRimAndDiskIntersected(typeModelData, innerRimCurrentIndex, i))
                        {
                            areDisksIntersecting = false;
                        }
                    }                     
                }
            }
            // A single failing disk makes the whole result false.
            return areDisksIntersecting;
        }

        /// <summary>
        /// For each spoke row, places the spoke base on the first connected hub's surface and
        /// stretches the spoke up to the first connected rim. Unlike disks, the hub list entries
        /// are used directly as indices into HubModelDatas.
        /// </summary>
        internal void UpdateSpokes(WheelTypeModelData typeModelData)
        {
            for (int i = 0; i < typeModelData.NumberOfSpokeRows; i++)
            {
                if (typeModelData.SpokeModelDatas[i].ConnectedHubs.Count > 0 && typeModelData.SpokeModelDatas[i].IsConnectedToHub)
                {
                    // Origin Z is the hub radius. Without a hub connection it keeps its earlier
                    // value, which the height below then uses.
                    typeModelData.SpokeModelDatas[i].SpokeOriginZValue = (typeModelData.HubModelDatas[typeModelData.SpokeModelDatas[i].ConnectedHubs.ElementAt(0)].HubOuterDiameter_hOD) / 2;
                }
                // A connected single rim takes precedence; the inner rim is used only otherwise,
                // and height is the rim radius minus the origin Z.
                if (typeModelData.SpokeModelDatas[i].ConnectedRims.Count > 0 && typeModelData.RimModelDatas[typeModelData.SpokeModelDatas[i].ConnectedRims.ElementAt(0)].TypeOfRim == TypeOfRim.Single && typeModelData.SpokeModelDatas[i].IsConnectedToRim)
                {
                    // For example, rim inner diameter 500 and origin Z 50 give a height of 250 -
                    // 50 = 200.
                    typeModelData.SpokeModelDatas[i].SpokeHeight_sH = (typeModelData.RimModelDatas[typeModelData.SpokeModelDatas[i].ConnectedRims.ElementAt(0)].RimInnerDiameter_rID) / 2 - typeModelData.SpokeModelDatas[i].SpokeOriginZValue;
                }
                else if (typeModelData.SpokeModelDatas[i].ConnectedInnerRims.Count > 0 && typeModelData.SpokeModelDatas[i].IsConnectedToRim)
                {
                    typeModelData.SpokeModelDatas[i].SpokeHeight_sH = (typeModelData.InnerRimModelDatas[typeModelData.SpokeModelDatas[i].ConnectedInnerRims.ElementAt(0)].InnerRimInnerDiameter_rID) / 2 - typeModelData.SpokeModelDatas[i].SpokeOriginZValue;
                }
            }
        }

        /// <summary>
        /// Positions each disk rib against its disk's chosen face and sizes it between the hub and
        /// the rim. It reads the disk origin, width and slope angle, so it must run after
        /// UpdateDisks.
        /// </summary>
        internal void UpdateDiskRibs(WheelTypeModelData typeModelData)
        {
            for (int ribIndex = 0; ribIndex < typeModelData.DiskRibModelDatas.Length; ribIndex++)
            {
                int diskIndex = typeModelData.GetDiskIndexConnectedToDiskRibs(ribIndex);
                // Index of the first hub connected to the rib's disk.
                int hubCurrentIndex = typeModelData.DiskModelDatas[diskIndex].ConnectedHubs.FirstOrDefault().EntityIndex;

                int rimIndex = typeModelData.DiskModelDatas[diskIndex].ConnectedRims.FirstOrDefault();
                int innerRimIndex = typeModelData.DiskModelDatas[diskIndex].ConnectedInnerRims.FirstOrDefault();

                bool IsConnectedToInnerRim = typeModelData.DiskModelDatas[diskIndex].ConnectedInnerRims.Count > 0;

                double hubRadius = typeModelData.HubModelDatas[hubCurrentIndex].HubOuterDiameter_hOD / 2;
                double ribThickness = typeModelData.DiskRibModelDatas[ribIndex].RibThickness_rTh;

                // This is the sagitta of a chord as wide as the rib on the hub circle. For
                // example, hub radius 50 and thickness 60 give 50 - sqrt(2500 - 900) = 10. It is
                // only real while the rib thickness does not exceed the hub diameter.
                double hubSagitta = hubRadius - Math.Sqrt(Math.Pow(hubRadius, 2) - Math.Pow(ribThickness / 2, 2));
                
                double rimInnerDiameter;
                // Inner rim diameter wins when the disk has any inner rim; the value is a diameter,
                // hence the later halving.
                rimInnerDiameter = IsConnectedToInnerRim ? typeModelData.InnerRimModelDatas[innerRimIndex].InnerRimInnerDiameter_rID : typeModelData.RimModelDatas[rimIndex].RimInnerDiameter_rID;

                if (typeModelData.DiskRibModelDatas[ribIndex].ConnectedToDiskSide == ConnectedToDiskSide.Left)
                {
                    // A left rib ends at the disk's left face, so it starts one rib inner length
                    // before the disk origin.
                    typeModelData.DiskRibModelDatas[ribIndex].RibOriginXValue = typeModelData.DiskModelDatas[diskIndex].DiskOriginXValue - typeModelData.DiskRibModelDatas[ribIndex].RibInnerLength_rIL;
                }
                if (typeModelData.DiskRibModelDatas[ribIndex].ConnectedToDiskSide == ConnectedToDiskSide.Right)
                {
                    // A right rib starts at the disk's right face, the disk origin plus the disk
                    // width. If neither side matches, the previous RibOriginXValue is kept.
                    typeModelData.DiskRibModelDatas[ribIndex].RibOriginXValue = typeModelData.DiskModelDatas[diskIndex].DiskOriginXValue + typeModelData.DiskModelDatas[diskIndex].DiskWidth_dW;
                }
                // The rib's side faces meet the hub at this height, 40 in the example above. The
                // rib therefore sits flush on the curved hub.
                typeModelData.DiskRibModelDatas[ribIndex].RibOriginZValue = hubRadius - hubSagitta;
                if (typeModelData.DiskRibModelDatas[ribIndex].IsConnectedToRim)
                {
                    if (typeModelData.DiskRibModelDatas[ribIndex].IsConnectedToHub)
                    {
                        // Spans hub to rim: the radial gap plus the sagitta, because the origin
                        // lies that far below the hub top. For example, rim inner diameter 300,
                        // hub diameter 100 and sagitta 10 give 100 + 10 = 110, reaching 40 + 110 =
                        // 150, the rim radius.
                        typeModelData.DiskRibModelDatas[ribIndex].RibHeight_rH = (rimInnerDiameter - typeModelData.HubModelDatas[hubCurrentIndex].HubOuterDiameter_hOD) / 2 + hubSagitta;
                    }
                    else
                    {
                        // Without a hub, the rib hangs down from the rim using its existing
                        // height. For example, 300 / 2 - 60 = 90.
                        typeModelData.DiskRibModelDatas[ribIndex].RibOriginZValue = rimInnerDiameter / 2 - typeModelData.DiskRibModelDatas[ribIndex].RibHeight_rH;

                        // Shifts X by the radial distance above the hub times the cosine of the
                        // disk slope. For example, (90 - 50) * cos 45° ≈ 28.3. A 90 degree disk
                        // gets no shift.
                        typeModelData.DiskRibModelDatas[ribIndex].RibOriginXValue += (typeModelData.DiskRibModelDatas[ribIndex].RibOriginZValue - hubRadius) * Math.Cos(GeneralUtils.Utils.DegreeToRadians(typeModelData.DiskModelDatas[diskIndex].DiskSlopeAngle_dSA));
                    }
                }

                // Set for every rib, whatever it connects to. For example, rim inner diameter 300,
                // hub radius 50 and 45 degrees give -(150 - 50) * cos 45° ≈ -70.7. At 90 degrees
                // it is 0.
                typeModelData.DiskRibModelDatas[ribIndex].RibOuterSideXOffsetValue = -(rimInnerDiameter / 2 - hubRadius) * Math.Cos(GeneralUtils.Utils.DegreeToRadians(typeModelData.DiskModelDatas[diskIndex].DiskSlopeAngle_dSA));
            }
        }

        public WheelAssembly CalculationWheelAssembly(WheelTypeModelData wheelTypeModelData)
        {
            // The assembly's part arrays are sized from the model-data counts. Each section
            // calculator then loops over these sizes and indexes the matching model-data arrays.
            var wheelAssembly = new WheelAssembly(wheelTypeModelData.NumberOfHubs, wheelTypeModelData.NumberOfRims, wheelTypeModelData.NumberOfInnerRims, wheelTypeModelData.NumberOfDisks, wheelTypeModelData.NumberOfSpokeRows, GetTotalNumberOfSlots(wheelTypeModelData), wheelTypeModelData.NumberOfDiskRibs);

            // Each step fills its own part of the same fresh assembly, in this fixed order.
            AssemblyCalculation(wheelTypeModelData, wheelAssembly);
            HubsCalculation(wheelTypeModelData, wheelAssembly);
            RimsCalculation(wheelTypeModelData, wheelAssembly);
            InnerRimsCalculation(wheelTypeModelData, wheelAssembly);
            DisksCalculation(wheelTypeModelData, wheelAssembly);
            DiskRibsCalculation(wheelTypeModelData, wheelAssembly);
            SpokesCalculation(wheelTypeModelData, wheelAssembly);
            SlotsCalculation(wheelTypeModelData, wheelAssembly);

            return wheelAssembly;
        }

        internal void AssemblyCalculation(WheelTypeModelData wheelTypeModelData, WheelAssembly wheelAssembly)
        {
            wheelAssembly.HasLeadingBinding = wheelTypeModelData.IsThereLeadingBinding;
            wheelAssembly.IsLeadingReferenceChanged = wheelTypeModelData.IsLeadingReferenceChanged;
        }

        /// <summary>
        /// Copies each hub's model data into the assembly hub at the same index. The step lists are
        /// appended to, so they must start empty, as they do on a newly built assembly.
        /// </summary>
        internal void HubsCalculation(WheelTypeModelData wheelTypeModelData, WheelAssembly wheelAssembly)
        {
            // Never changes, so every hub reads its reversed state for sub-assembly index 0.
            int indexOfHubSubAssembly = 0;

            for (int i = 0; i < wheelAssembly.numberOfHubs; i++)
            {
                wheelAssembly.Hubs[i].Id = wheelTypeModelData.HubModelDatas[i].ID;
                wheelAssembly.Hubs[i].HasBinding = wheelTypeModelData.HubModelDatas[i].HasBinding;
                wheelAssembly.Hubs[i].RelatedReferenceId = wheelTypeModelData.HubModelDatas[i].RelatedReferenceId;
                // Takes the wheel-wide leading-reference flag, not a per-hub value.
                wheelAssembly.Hubs[i].IsReferenceChanged = wheelTypeModelData.IsLeadingReferenceChanged;
                wheelAssembly.Hubs[i].HubLength_hL = wheelTypeModelData.HubModelDatas[i].HubLength_hL;
                wheelAssembly.Hubs[i].HubLeftInnerDiameter_hLID = wheelTypeModelData.HubModelDatas[i].HubLeftInnerDiameter_hLID;
                wheelAssembly.Hubs[i].HubRightInnerDiameter_hRID = wheelTypeModelData.HubModelDatas[i].HubRightInnerDiameter_hRID;
                wheelAssembly.Hubs[i].HubOuterDiameter_hOD = wheelTypeModelData.HubModelDatas[i].HubOuterDiameter_hOD;
                wheelAssembly.Hubs[i].HubOriginXOffsetValue_hOXOV = wheelTypeModelData.HubModelDatas[i].HubOriginXValue;
                // Hubs are merged only when the wheel is built by boolean generation.
                wheelAssembly.Hubs[i].MergeIntoOneEntity = wheelTypeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration;
                wheelAssembly.Hubs[i].HubRotationXValue_hRXV = wheelTypeModelData.WheelRotationXValue_wRXV;
                wheelAssembly.Hubs[i].HubRotationYValue_hRYV = wheelTypeModelData.WheelRotationYValue_wRYV;

                if (wheelTypeModelData.HubModelDatas[i].IsHubReversed)
                {
                    // A reversed hub's origin moves back by its length. For example, origin 100
                    // and length 40 give 60.
                    wheelAssembly.Hubs[i].HubOriginXOffsetValue_hOXOV -= wheelAssembly.Hubs[i].HubLength_hL;
                }

                wheelAssembly.Hubs[i].HubRotationZValue_hRZV = wheelTypeModelData.WheelRotationZValue_wRZV;
                // The assembly's reversed flag comes from the input source, while the origin shift
                // above uses the model data's flag.
                wheelAssembly.Hubs[i].IsHubReversed = _input.Hub.IsHubReversed.Get(i, indexOfHubSubAssembly);
                wheelAssembly.Hubs[i].IndexOfMasterHubSubAssembly = wheelTypeModelData.HubModelDatas[i].IndexOfMasterHubSubAssembly;

                // The step lists are parallel. The length list's count drives the copy, so both
                // diameter lists need at least that many entries.
                for (int j = 0; j < wheelTypeModelData.HubModelDatas[i].HubInnerStepLength_hISL.Count; j++)
                {
                    wheelAssembly.Hubs[i].HubInnerStepLength_hISL.Add(wheelTypeModelData.HubModelDatas[i].HubInnerStepLength_hISL.ElementAt(j));
                    wheelAssembly.Hubs[i].HubInnerStepLeftDiameter_hISLD.Add(wheelTypeModelData.HubModelDatas[i].HubInnerStepLeftDiameter_hISLD.ElementAt(j));
                    wheelAssembly.Hubs[i].HubInnerStepRightDiameter_hISRD.Add(wheelTypeModelData.HubModelDatas[i].HubInnerStepRightDiameter_hISRD.ElementAt(j));
                }
                for (int j = 0; j < wheelTypeModelData.HubModelDatas[i].HubOuterStepLength_hOSL.Count; j++)
                {
                    wheelAssembly.Hubs[i].HubOuterStepLength_hOSL.Add(wheelTypeModelData.HubModelDatas[i].HubOuterStepLength_hOSL.ElementAt(j));
                    wheelAssembly.Hubs[i].HubOuterStepLeftDiameter_hOSLD.Add(wheelTypeModelData.HubModelDatas[i].HubOuterStepLeftDiameter_hOSLD.ElementAt(j));
                    wheelAssembly.Hubs[i].HubOuterStepRightDiameter_hOSRD.Add(wheelTypeModelData.HubModelDatas[i].HubOuterStepRightDiameter_hOSRD.ElementAt(j));
                }
                wheelAssembly.Hubs[i].UniversalEdge = wheelTypeModelData.UniversalConstructionEdge;
                // The same facet setter is used for both sets, passing true for the inner steps
                // and false for the outer steps.
                wheelAssembly.Hubs[i].InnerStepsFacets.SetFacets(wheelTypeModelData.HubModelDatas[i].HubInnerStepFacets, true);
                wheelAssembly.Hubs[i].OuterStepsFacets.SetFacets(wheelTypeModelData.HubModelDatas[i].HubOuterStepFacets, false);
            }
        }
    }
}
