namespace TFlex.Gears.Plugin.RollingBearing
{
    using Properties;

    /// <summary>
    /// Тип упорного шарикового подшипника по ГОСТ 7872. After the common columns the table gives,
    /// in this order, the ring diameters and heights, the fillet radii, the supporting ring, the
    /// sphere of the self-aligning designs and the reference height, then mass and loads.
    /// </summary>
    internal class GOST7872Type : RollingBearingDataset
    {
        /// <summary>
        /// Внутренний диаметр свободного кольца D1.
        /// </summary>
        internal DatasetDoubleUnit InnerDiameterLoose_D1 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainTypeParameters_InnerDiameter, false);

        /// <summary>
        /// Наименьший внутренний диаметр свободного кольца D1s min.
        /// </summary>
        internal DatasetDoubleUnit InnerDiameterLoose_D1smin { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainTypeParameters_InnerDiameter, false);

        /// <summary>
        /// Наибольший наружный диаметр тугого кольца d1s max.
        /// </summary>
        internal DatasetDoubleUnit OuterDiameterTight_d1smax { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_OuterDiameterTight, false);

        /// <summary>
        /// Внутренний диаметр среднего тугого кольца d2.
        /// </summary>
        internal DatasetDoubleUnit InnerDiameterTight_d2 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainTypeParameters_InnerDiameter, false);

        /// <summary>
        /// Наибольший наружный диаметр среднего тугого кольца d3 max.
        /// </summary>
        internal DatasetDoubleUnit OuterDiameterTight_d3max { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_OuterDiameterTight, false);

        /// <summary>
        /// Высота среднего тугого кольца B.
        /// </summary>
        internal DatasetDoubleUnit HeightTight_B { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_Length, false);

        /// <summary>
        /// Радиус скругления r.
        /// </summary>
        internal DatasetDoubleUnit FilletRadius_r { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FilletRadius, false);

        /// <summary>
        /// Радиус скругления r1.
        /// </summary>
        internal DatasetDoubleUnit FilletRadius_r1 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FilletRadius, false);

        /// <summary>
        /// Высота подкладного кольца C1.
        /// </summary>
        internal DatasetDoubleUnit HeightSupporting_C1 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_Length, false);

        /// <summary>
        /// Наружный диаметр подкладного кольца D2.
        /// </summary>
        internal DatasetDoubleUnit OuterDiameterSupporting_D2 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_OuterDiameter, false);

        /// <summary>
        /// Внутренний диаметр подкладного кольца D3.
        /// </summary>
        internal DatasetDoubleUnit InnerDiameterSupporting_D3 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainTypeParameters_InnerDiameter, false);

        /// <summary>
        /// Высота подшипника с подкладным кольцом H1.
        /// </summary>
        internal DatasetDoubleUnit HeightTotal_H1 { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_TotalLength, false);

        /// <summary>
        /// Радиус сферы R.
        /// </summary>
        internal DatasetDoubleUnit SphereRadius_R { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_FilletRadius, false);

        /// <summary>
        /// Расстояние до центра сферы S.
        /// </summary>
        internal DatasetDoubleUnit SphereCenter_S { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MountingLength, false);

        /// <summary>
        /// Справочная высота Href.
        /// </summary>
        internal DatasetDoubleUnit ReferenceLength_Href { get; set; } = new DatasetDoubleUnit(0.0, Resources.IDS_RollingBearing_MainParameters_MountingLength, false);

        internal int InnerDiameterLoose_D1Index { get; set; } = 4;

        internal int InnerDiameterLoose_D1sminIndex { get; set; } = 5;

        internal int OuterDiameterTight_d1smaxIndex { get; set; } = 6;

        internal int InnerDiameterTight_d2Index { get; set; } = 7;

        internal int OuterDiameterTight_d3maxIndex { get; set; } = 8;

        internal int HeightTight_BIndex { get; set; } = 9;

        internal int FilletRadius_rIndex { get; set; } = 10;

        internal int FilletRadius_r1Index { get; set; } = 11;

        internal int HeightSupporting_C1Index { get; set; } = 12;

        internal int OuterDiameterSupporting_D2Index { get; set; } = 13;

        internal int InnerDiameterSupporting_D3Index { get; set; } = 14;

        internal int HeightTotal_H1Index { get; set; } = 15;

        internal int SphereRadius_RIndex { get; set; } = 16;

        internal int SphereCenter_SIndex { get; set; } = 17;

        internal int ReferenceLength_HrefIndex { get; set; } = 18;

        internal override int Mass_mIndex { get; set; } = 19;

        internal override int StaticLoad_C0Index { get; set; } = 20;

        internal override int DynamicLoad_CIndex { get; set; } = 21;

        /// <summary>
        /// Reads the common columns, then every column of this type that the row holds; a missing
        /// cell keeps the value it had. Designs without a supporting ring or a sphere leave those
        /// cells empty, so the result is true whatever the type-specific cells hold.
        /// </summary>
        public override bool SetDataByIndexes(int diameterSeriesIndex, int widthSeriesIndex, int innerDiameterIndex, GostResourceTableValues gostResourceTable)
        {
            base.SetDataByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, gostResourceTable);

            Read(InnerDiameterLoose_D1, InnerDiameterLoose_D1Index);
            Read(InnerDiameterLoose_D1smin, InnerDiameterLoose_D1sminIndex);
            Read(OuterDiameterTight_d1smax, OuterDiameterTight_d1smaxIndex);
            Read(InnerDiameterTight_d2, InnerDiameterTight_d2Index);
            Read(OuterDiameterTight_d3max, OuterDiameterTight_d3maxIndex);
            Read(HeightTight_B, HeightTight_BIndex);
            Read(FilletRadius_r, FilletRadius_rIndex);
            Read(FilletRadius_r1, FilletRadius_r1Index);
            Read(HeightSupporting_C1, HeightSupporting_C1Index);
            Read(OuterDiameterSupporting_D2, OuterDiameterSupporting_D2Index);
            Read(InnerDiameterSupporting_D3, InnerDiameterSupporting_D3Index);
            Read(HeightTotal_H1, HeightTotal_H1Index);
            Read(SphereRadius_R, SphereRadius_RIndex);
            Read(SphereCenter_S, SphereCenter_SIndex);
            Read(ReferenceLength_Href, ReferenceLength_HrefIndex);
            return true;

            void Read(DatasetDoubleUnit unit, int index)
            {
                if (gostResourceTable.TryGetValueByIndexes(diameterSeriesIndex, widthSeriesIndex, innerDiameterIndex, index, out string value))
                {
                    unit.Value = ConvertToDouble(value);
                }
            }
        }
    }
}
