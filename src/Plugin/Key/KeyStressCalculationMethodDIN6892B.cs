namespace TFlex.Gears.Plugin.Key
{
	partial class KeyStressCalculationMethodDIN6892B
	{
		#region Свойства

		#region Входные данные для расчета по DIN 6892
		/// <summary>
		/// Тип привода
		/// </summary>
		public TypeOfLoadOfDrivingMachine TypeOfLoadOfDrivingMachine { get; set; }
		/// <summary>
		/// Тип исполнительного механизма
		/// </summary>
		public TypeOfLoadOfDrivenMachine TypeOfLoadOfDrivenMachine { get; set; }
		/// <summary>
		/// Признак ручного ввода коэффициента приложения нагрузки
		/// </summary>
		public bool IsApplicationfactorInputManually { get; set; }
		/// <summary>
		/// Номинальный крутящий момент
		/// </summary>
		double NominalTorque_Tnenn { get; set; }
		/// <summary>
		/// Добавленный номинальный крутящий момент
		/// </summary>
		double AdditionalNominalTorque_AddTnenn { get; set; }
		/// <summary>
		/// Максимальный крутящий момент
		/// </summary>
		double MaximumTorque_Tmax { get; set; } 
		/// <summary>
		/// Максимальный крутящий момент при обратной нагрузке
		/// </summary>
		double MaximalBackwardsTorque_TmaxBack { get; set; }
		/// <summary>
		/// Диаметр вала
		/// </summary>
		double ShaftDiameter_d { get; set; }
		/// <summary>
		/// Больший наружный диаметр ступицы
		/// </summary>
		double HubBigOutsideDiameter_D2 { get; set; }
		/// <summary>
		/// Меньший наружный диаметр ступицы
		/// </summary>
		double HubSmallOutsideDiameter_D1 { get; set; }
		/// <summary>
		/// Рабочая длина шпонки на валу
		/// </summary>
		double ShaftSupportingKeyLength_l1tr { get; set; }
		/// <summary>
		/// Рабочая длина шпонки на ступице
		/// </summary>
		double HubSupportingKeyLength_l2tr { get; set; }
		/// <summary>
		/// Дистанция смещения нагрузки, a0
		/// </summary>
		double LoadOffsetDistance_a0 { get; set; }
		/// <summary>
		/// Рабочая ширина ступицы
		/// </summary>
		double ActiveHubWidth_c { get; set; }
		/// <summary>
		/// Ширина ступицы при D2
		/// </summary>
		double HubWidth_c0 { get; set; }
		/// <summary>
		/// Признак ручного ввода рабочей длины ступицы
		/// </summary>
		bool IsManualActiveHubLengthInputOn { get; set; }
		/// <summary>
		/// Фаска ребер на валу
		/// </summary>
		double ShaftChamfer_scs1 { get; set; }
		/// <summary>
		/// Фаска ребер на ступице
		/// </summary>
		double HubChamfer_hcs2 { get; set; }
		/// <summary>
		/// Минимальный крутящий момент
		/// </summary>
		double MinimumTorque_Trmin { get; set; }
		/// <summary>
		/// Ширина шпонки
		/// </summary>
		double KeyWidth_b { get; set; }
		/// <summary>
		/// Высота шпонки
		/// </summary>
		double KeyHeight_h { get; set; }
		/// <summary>
		/// Максимальная длина шпонки
		/// </summary>
		double KeyMaxLength { get; set; }
		/// <summary>
		/// Высота грани
		/// </summary>
		double KeyFootHeight_a { get; set; }
		/// <summary>
		/// Скругление кромки, r
		/// </summary>
		double KeyChamfer_r { get; set; }
		/// <summary>
		/// Глубина прорези на валу
		/// </summary>
		double ShaftGrooveDepth_st1 { get; set; }
		/// <summary>
		/// Глубина отверстия в ступице
		/// </summary>
		double HubGrooveDepth_ht2 { get; set; }
		/// <summary>
		/// Рабочая длина шпонки ltr для сегментной шпонки
		/// </summary>
		double KeySupportingLength_ltr { get; set; }
		/// <summary>
		/// Тип сегментной шпонки
		/// </summary>
		KeyFormType KeyFormType { get; set; }
		/// <summary>
		/// Плечо приложения силы
		/// </summary>
		double LoadFactor_phi { get; set; }
		/// <summary>
		/// Эквивалентный крутящий момент
		/// </summary>
		double EquivalentTorque_Teq { get; set; }
		/// <summary>
		/// Эквивалентная окружная сила
		/// </summary>
		double EquivalentCircumferentialForce_Feq { get; set; }
		/// <summary>
		/// Максимальная окружная сила
		/// </summary>
		double MaximumCircumferentialForce_Fmax { get; set; }
		/// <summary>
		/// Эквивалентная окружная сила для вала
		/// </summary>
		double EquivalentCircumferentialForceShaft_FeqSh { get; set; }
		/// <summary>
		/// Максимальная окружная сила для вала
		/// </summary>
		double MaximumCircumferentialForceShaft_FmaxSh { get; set; }
		/// <summary>
		/// Эквивалентная окружная сила для ступицы
		/// </summary>
		double EquivalentCircumferentialForceHub_FeqH { get; set; }
		/// <summary>
		/// Максимальная окружная сила для ступицы
		/// </summary>
		double MaximumCircumferentialForceHub_FmaxH { get; set; }
		/// <summary>
		/// Радиус приложения силы для вала
		/// </summary>
		double ForceRadiusApplicationShaft_fDASh { get; set; }
		/// <summary>
		/// Радиус приложения силы для ступицы
		/// </summary>
		double ForceRadiusApplicationHub_fDAH { get; set; }
		/// <summary>
		/// Рабочая высота шпонки на валу
		/// </summary>
		double ShaftSupportingKeyHeight_t1tr { get; set; }
		/// <summary>
		/// Рабочая высота шпонки на ступице
		/// </summary>
		double HubSupportingKeyHeight_t2tr { get; set; }
		/// <summary>
		/// Контактный коэффициент для Teq, KV
		/// </summary>
		double ContactCoefficient_KV { get; set; }
		/// <summary>
		/// Контактный коэффициент для Teq, Kneq
		/// </summary>
		double ContactCoefficientForEquivalentSurfacePressure_Kneq { get; set; }
		/// <summary>
		/// Контактный коэффициент для Tmax, Knmax
		/// </summary>
		double ContactCoefficientForMaximumSurfacePressure_Knmax { get; set; }
		/// <summary>
		/// Эквивалентный диаметр для вала
		/// </summary>
		double HubEquivalentDiameter_D_shaft { get; set; }
		/// <summary>
		/// Эквивалентный диаметр для ступицы
		/// </summary>
		double HubEquivalentDiameter_D_hub { get; set; }
		/// <summary>
		/// Эквивалентный коэффициент зависимости числа шпонок n, klambdaE для вала
		/// </summary>
		double HelpCoefficient_klambdaE_shaft { get; set; }
		/// <summary>
		/// Эквивалентный коэффициент зависимости числа шпонок n, klambdaE для ступицы
		/// </summary>
		double HelpCoefficient_klambdaE_hub { get; set; }
		/// <summary>
		/// Вспомогательный коэффициент зависимости числа шпонок n, klambda для вала
		/// </summary>
		double LoadDistributionCoefficient_klambda_shaft { get; set; }
		/// <summary>
		/// Вспомогательный коэффициент зависимости числа шпонок n, klambda для ступицы
		/// </summary>
		double LoadDistributionCoefficient_klambda_hub { get; set; }
		/// <summary>
		/// Коэффициент уменьшения коэфф-та трения
		/// </summary>
		double FrictionFactorReductionCoefficient_q { get; set; }
		/// <summary>
		/// Коэффициент уменьшения коэфф-та трения для Tmax, qMax
		/// </summary>
		double FrictionFactorReductionCoefficient_qMax { get; set; }
		/// <summary>
		/// Коэффициент уменьшения коэфф-та трения для Teq, qEq
		/// </summary>
		double FrictionFactorReductionCoefficient_qEq { get; set; }
		/// <summary>
		/// Коэффициент трения K_R
		/// </summary>
		double FrictionFactor_KR { get; set; }
		/// <summary>
		/// Коэффициент трения K_Req
		/// </summary>
		double FrictionFactor_KReq { get; set; }
		/// <summary>
		/// Зквивалентное напряжение давления для вала
		/// </summary>
		double ShaftPressureStressEq_p1eq { get; set; }
		/// <summary>
		/// Зквивалентное напряжение давления для ступицы
		/// </summary>
		double HubPressureStressEq_p2eq { get; set; }
		/// <summary>
		/// Максимальное напряжение давления для вала
		/// </summary>
		double ShaftPressureStressMax_p1max { get; set; }
		/// <summary>
		/// Максимальное напряжение давления для ступицы
		/// </summary>
		double HubPressureStressMax_p2max { get; set; }
		/// <summary>
		/// Зквивалентное напряжение давления для шпонки
		/// </summary>
		double KeyPressureStressEq_kPEq { get; set; }
		/// <summary>
		/// Максимальное напряжение давления для шпонки
		/// </summary>
		double KeyPressureStressMax_kPMax { get; set; }
		/// <summary>
		/// Дополнительное Зквивалентное напряжение давления для вала
		/// </summary>
		double AdditionalShaftPressureStressEq_Add_p1eq { get; set; }
		/// <summary>
		/// Дополнительное Зквивалентное напряжение давления для ступицы
		/// </summary>
		double AdditionalHubPressureStressEq_Add_p2eq { get; set; }
		/// <summary>
		/// Предел прочности при растяжении для вала
		/// </summary>
		double ShaftTensileStrength_sRm { get; set; }
		/// <summary>
		/// Предел текучести для вала
		/// </summary>
		double ShaftYeildPoint_sRe { get; set; }
		/// <summary>
		/// Коэффициент влияния размера для вала
		/// </summary>
		double ShaftSupportFactor_sfs { get; set; }
		/// <summary>
		/// Коэффициент влияния твердости YS0 для sfh, ShaftHardnessInfluenceCoefficient_sfh
		/// </summary>
		double ShaftHardnessInfluenceCoefficient_sfh { get; set; }
		/// <summary>
		/// Предельная контактная прочность вала
		/// </summary>
		double ShaftPermissibleSurfacePressure_spzul { get; set; }
		/// <summary>
		/// Коэффициент влияния частоты пиковой нагрузки для вала
		/// </summary>
		double LoadPeakFrequencyCoefficientForShaft_shfl { get; set; }
		/// <summary>
		/// Коэффициент влияния частоты пиковой нагрузки для ступицы
		/// </summary>
		double LoadPeakFrequencyCoefficientForHub_hfl { get; set; }
		/// <summary>
		/// Коэффициент влияния частоты пиковой нагрузки для шпонки
		/// </summary>
		double LoadPeakFrequencyCoefficientForKey_kfl { get; set; }
		/// <summary>
		/// Коэффициент влияния направления нагрузки
		/// </summary>
		double LoadDirectionChangingCoefficient_fw { get; set; }
		/// <summary>
		/// Коэффициент необходимого запаса против течения при номинальном крутящем моменте для вала
		/// </summary>
		double ShaftRequiredSafetyAgainstFlow_sSFeq { get; set; }
		/// <summary>
		/// Коэффициент необходимого запаса против течения при максимальном крутящем моменте для вала
		/// </summary>
		double ShaftRequiredSafetyAgainstFlow_sSFmax { get; set; }
		/// <summary>
		/// Минимальный вычисленный коэффициент запаса для вала
		/// </summary>
		double ShaftMinimalSafety_sSF { get; set; }
		/// <summary>
		/// Предел прочности при растяжении для ступицы
		/// </summary>
		double HubTensileStrength_hRm { get; set; }
		/// <summary>
		/// Предел текучести для ступицы
		/// </summary>
		double HubYeildPoint_hRe { get; set; }
		/// <summary>
		/// Коэффициент влияния размера для ступицы
		/// </summary>
		double HubSupportFactor_hfs { get; set; }
		/// <summary>
		/// Коэффициент влияния твердости YS0 для hfh, HubHardnessInfluenceCoefficient_hfh
		/// </summary>
		double HubHardnessInfluenceCoefficient_hfh { get; set; }
		/// <summary>
		/// Предельная контактная прочность ступицы
		/// </summary>
		double HubPermissibleSurfacePressure_hpzul { get; set; }
		/// <summary>
		/// Коэффициент необходимого запаса против течения при номинальном крутящем моменте для ступицы
		/// </summary>
		double HubRequiredSafetyAgainstFlow_hSFeq { get; set; }
		/// <summary>
		/// Коэффициент необходимого запаса против течения при максимальном крутящем моменте для ступицы
		/// </summary>
		double HubRequiredSafetyAgainstFlow_hSFmax { get; set; }
		/// <summary>
		/// Минимальный вычисленный коэффициент запаса для ступицы
		/// </summary>
		double HubMinimalSafety_hSF { get; set; }
		/// <summary>
		/// Предел прочности при растяжении для шпонки
		/// </summary>
		double KeyTensileStrength_kRm { get; set; }
		/// <summary>
		/// Предел текучести для шпонки
		/// </summary>
		double KeyYeildPoint_kRe { get; set; }
		/// <summary>
		/// Коэффициент влияния размера для шпонки
		/// </summary>
		double KeySupportFactor_kfs { get; set; }
		/// <summary>
		/// Коэффициент влияния твердости YS0 для kfh, KeyHardnessInfluenceCoefficient_kfh
		/// </summary>
		double KeyHardnessInfluenceCoefficient_kfh { get; set; }
		/// <summary>
		/// Предельная контактная прочность шпонки
		/// </summary>
		double KeyPermissibleSurfacePressure_kpzul { get; set; }
		/// <summary>
		/// Коэффициент необходимого запаса против течения при номинальном крутящем моменте для шпонки
		/// </summary>
		double KeyRequiredSafetyAgainstFlow_kSFeq { get; set; }
		/// <summary>
		/// Коэффициент необходимого запаса против течения при максимальном крутящем моменте для шпонки
		/// </summary>
		double KeyRequiredSafetyAgainstFlow_kSFmax { get; set; }
		/// <summary>
		/// Минимальный вычисленный коэффициент запаса для шпонки
		/// </summary>
		double KeyMinimalSafety_kSF { get; set; }
		/// <summary>
		/// Альтернативная площадь несущей поверхности для KeyStressCalculationMethodDIN
		/// </summary>
		double KeyCrossSectionArea_kcsa { get; set; }
		/// <summary>
		/// Limiting value
		/// </summary>
		double MinSafetyFactor { get; set; }
		/// <summary>
		/// Фактический максимальный натяг, используется в формулах как UEFMaxActual
		/// </summary>
		double CurrentInterferenceFitValue { get; set; }
		/// <summary>
		/// Признак исользования фактического максимального натяга
		/// </summary>
		bool IsCurrentInterferenceFitValueUsed { get; set; }
		/// <summary>
		/// Sliding flags for the whole joint and for each part. Any code that reads them needs to
		/// know when they are set.
		/// </summary>
		bool IsShaftHubSlidingEnabled { get; set; }
		bool IsShaftHubSlidingEnabledKeyFactor { get; set; }
		bool IsShaftHubSlidingEnabledShaftFactor { get; set; }
		bool IsShaftHubSlidingEnabledHubFactor { get; set; }
		/// <summary>
		/// Torque factors for the key, shaft and hub, at maximum and at nominal torque.
		/// </summary>
		double maxTorqueKeyFactor { get; set; }
		double maxTorqueShaftFactor { get; set; }
		double maxTorqueHubFactor { get; set; }
		double nomTorqueKeyFactor { get; set; }
		double nomTorqueShaftFactor { get; set; }
		double nomTorqueHubFactor { get; set; }
		/// <summary>
		/// Set only by SetValues, from the key type and form type.
		/// </summary>
		KeyGeometryType KeyGeometryType { get; set; }
		/// <summary>
		/// Диаметр, D
		/// </summary>
		double KeyDiameter_D { get; set; }
		/// <summary>
		/// An offset height used for Whitney segment keys, copied directly from the key model.
		/// </summary>
		double KeyWhitneyOffsetHeight_kWOH { get; set; }
		/// <summary>
		/// Share factors for the equivalent-load case and the maximum-load case.
		/// </summary>
		double ShareFactor_KphiBeq { get; set; }
		double ShareFactor_KphiBmax { get; set; }
		/// <summary>
		/// A factor that depends on the number of keys.
		/// </summary>
		double KeyNumberFactor_z { get; set; }
		/// <summary>
		/// Коэффициент уменьшения длинны, k1 для вала
		/// </summary>
		double LengthFactor_k1_shaft { get; set; }
		/// <summary>
		/// Коэффициент уменьшения длинны, k1 для ступицы
		/// </summary>
		double LengthFactor_k1_hub { get; set; }
		/// <summary>
		/// Опорная площадь для вала
		/// </summary>
		double ShaftSupportingArea_shSA { get; set; }
		/// <summary>
		/// Опорная площадь для ступицы
		/// </summary>
		double HubSupportingArea_hSA { get; set; }
		/// <summary>
		/// тип материала шпонки
		/// </summary>
		KeyMaterialType KeyMaterialType { get; set; }
		/// <summary>
		/// тип материала вала
		/// </summary>
		ShaftMaterialType ShaftMaterialType { get; set; }
		/// <summary>
		/// тип материала ступицы
		/// </summary>
		HubMaterialType HubMaterialType { get; set; }
		/// <summary>
		/// Тип предела упругости для шпонки
		/// </summary>
		MaterialPlasticityType KeyMaterialPlasticityType { get; set; }
		/// <summary>
		/// Тип предела упругости для вала
		/// </summary>
		MaterialPlasticityType ShaftMaterialPlasticityType { get; set; }
		/// <summary>
		/// Тип предела упругости для ступицы
		/// </summary>
		MaterialPlasticityType HubMaterialPlasticityType { get; set; }
		#endregion

		#endregion

		#region Методы
		/// <summary>
		/// Copies every input from the model into this calculator, and the overloads and Calculate
		/// methods all rely on it. It resets the standard version and target each time, so values
		/// left over from a previous run are overwritten.
		/// </summary>
		internal void SetValues(KeyTypeModelData keyTypeModelData)
		{
			CalculationVersion = VersionOfStandard.DIN6892_2012;
			CalculationTarget = keyTypeModelData.StressCalculationModelData.CalculationTarget;
			// Only parallel keys map to Parallel. For segment keys, the normal form (Type1) maps to
			// Woodruff and every other form maps to Whitney.
			if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Parallel)
			{
				KeyGeometryType = KeyGeometryType.Parallel;
			}
			else if (keyTypeModelData.KeyModelData.KeyFormType == KeyFormType.Type1)
			{
				KeyGeometryType = KeyGeometryType.Woodruff;
			}
			else
			{
				KeyGeometryType = KeyGeometryType.Whitney;
			}

			// The model flag only selects between the DIN6892 and Recalculated sliding options
			// here. Individual target methods may still override the choice later.
			if (keyTypeModelData.StressCalculationModelData.IsShaftHubSlidingEnabled == true)
			{
				ShaftHubSlidingOption = ShaftHubSlidingOption.DIN6892;
			}
			else
			{
				ShaftHubSlidingOption = ShaftHubSlidingOption.Recalculated;
			}
			// This flag is always set to true on every load. It does not depend on the material
			// data supplied.
			IsThereLackOfDataAboutMaterials = true;

			CurrentInterferenceFitValue = keyTypeModelData.StressCalculationModelData.CurrentMaxInterferenceFitValue;
			IsCurrentInterferenceFitValueUsed = keyTypeModelData.StressCalculationModelData.IsCurrentMaxInterferenceFitValueUsed;

			TypeOfLoadOfDrivingMachine = keyTypeModelData.StressCalculationModelData.TypeOfLoadOfDrivingMachine;
			TypeOfLoadOfDrivenMachine = keyTypeModelData.StressCalculationModelData.TypeOfLoadOfDrivenMachine;

			IsApplicationfactorInputManually = keyTypeModelData.StressCalculationModelData.IsApplicationfactorInputManually;
			// The application factor is copied whether or not manual input is on.
			// IsApplicationfactorInputManually is stored alongside it for the code that chooses
			// between them.
			ApplicationFactor_KA = keyTypeModelData.StressCalculationModelData.ApplicationFactor_aF;
			KeySupportFactor_kfs = keyTypeModelData.StressCalculationModelData.KeySupportFactor;
			ShaftSupportFactor_sfs = keyTypeModelData.StressCalculationModelData.ShaftSupportFactor;
			NominalTorque_Tnenn = keyTypeModelData.StressCalculationModelData.NominalTorque_NT;
			AdditionalNominalTorque_AddTnenn = keyTypeModelData.StressCalculationModelData.AdditionalNominalTorque_aNT;
			MaximumTorque_Tmax = keyTypeModelData.StressCalculationModelData.MaximumTorque_MT;
			MaximalBackwardsTorque_TmaxBack = keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT;

			FrequencyOfChangeOfLoadDirection_Nw = keyTypeModelData.StressCalculationModelData.FrequencyOfChangeOfDirection_fchD;
			NumberOfLoadPeaks_NL = keyTypeModelData.StressCalculationModelData.FrequencyOfMaximumLoads_fML;

			ShaftDiameter_d = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
			HubBigOutsideDiameter_D2 = keyTypeModelData.StressCalculationModelData.HubBigOutsideDiameter_hBOD;
			HubSmallOutsideDiameter_D1 = keyTypeModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD;

			// These are the model's active lengths. The three-length overload replaces them after
			// this method returns.
			ShaftSupportingKeyLength_l1tr = keyTypeModelData.KeyModelData.KeyActiveLengthOnShaft;
			HubSupportingKeyLength_l2tr = keyTypeModelData.KeyModelData.KeyActiveLengthOnHub;

			LoadOffsetDistance_a0 = keyTypeModelData.StressCalculationModelData.AZeroDistance_aZD;
			ActiveHubWidth_c = keyTypeModelData.StressCalculationModelData.ActiveHubWidthAtD2_ahWD;
			HubWidth_c0 = keyTypeModelData.StressCalculationModelData.HubWidthAtD2_hWD;

			IsManualActiveHubLengthInputOn = keyTypeModelData.HubKeywayModelData.IsManualActiveHubLengthInputOn;
			ShaftChamfer_scs1 = keyTypeModelData.StressCalculationModelData.ShaftKeywayEdgeChamfer_shKWEC;
			HubChamfer_hcs2 = keyTypeModelData.StressCalculationModelData.HubKeywayEdgeChamfer_sKWEC;
			MinimumTorque_Trmin = keyTypeModelData.StressCalculationModelData.FrictionTorque_FT;
			// Key width is assigned only for Parallel and Woodruff. For any other key type it
			// keeps whatever value a previous run left.
			if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Parallel)
			{
				KeyWidth_b = keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW;

			}
			else if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Woodruff)
			{
				// For a Woodruff key, the width is taken from the assembly's KeyLength_kL, which
				// is also the source of KeyMaxLength two lines below.
				KeyWidth_b = keyTypeModelData.AssemblyModelData.KeyLength_kL;
			}
			KeyHeight_h = keyTypeModelData.AssemblyModelData.KeyHeight_kH;
			KeyMaxLength = keyTypeModelData.AssemblyModelData.KeyLength_kL;
			KeyFootHeight_a = keyTypeModelData.KeyModelData.KeyFootFacetHeight;
			KeyChamfer_r = keyTypeModelData.KeyModelData.EdgeRemovalValue_eRV;
			ShaftGrooveDepth_st1 = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1;
			HubGrooveDepth_ht2 = keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2;
			// The number of keys comes from the assembly and feeds the per-key load distribution
			// used in the main algorithm.
			NumberOfkeys = keyTypeModelData.AssemblyModelData.NumberOfKeyAssemblies;

			KeyFormType = keyTypeModelData.KeyModelData.KeyFormType;
			KeyDiameter_D = keyTypeModelData.AssemblyModelData.KeyDiameter_kD;
			KeyWhitneyOffsetHeight_kWOH = keyTypeModelData.KeyModelData.KeyWhitneyOffsetHeight;
			ShaftTensileStrength_sRm = keyTypeModelData.StressCalculationModelData.ShaftTensileStrength_sTS;
			// The yield-point fields for shaft, hub and key are each filled from the same
			// tensile-strength input as the matching Rm field, so Re equals Rm after loading.
			ShaftYeildPoint_sRe = keyTypeModelData.StressCalculationModelData.ShaftTensileStrength_sTS;
			HubTensileStrength_hRm = keyTypeModelData.StressCalculationModelData.HubTensileStrength_hTS;
			HubYeildPoint_hRe = keyTypeModelData.StressCalculationModelData.HubTensileStrength_hTS;
			KeyTensileStrength_kRm = keyTypeModelData.StressCalculationModelData.KeyTensileStrength_kTS;
			KeyYeildPoint_kRe = keyTypeModelData.StressCalculationModelData.KeyTensileStrength_kTS;
			KeyMaterialType = keyTypeModelData.StressCalculationModelData.KeyMaterialType;
			ShaftMaterialType = keyTypeModelData.StressCalculationModelData.ShaftMaterialType;
			HubMaterialType = keyTypeModelData.StressCalculationModelData.HubMaterialType;

			// The plasticity types are loaded last. Nothing here depends on their order relative
			// to the material types.
			KeyMaterialPlasticityType = keyTypeModelData.StressCalculationModelData.KeyMaterialPlasticityType;
			ShaftMaterialPlasticityType = keyTypeModelData.StressCalculationModelData.ShaftMaterialPlasticityType;
			HubMaterialPlasticityType = keyTypeModelData.StressCalculationModelData.HubMaterialPlasticityType;
		}

		/// <summary>
		/// Runs the full SetValues first and then overrides only the two supporting lengths, so
		/// every other input still comes from the model. Reversing the order would let the model's
		/// active lengths on shaft and hub overwrite the values passed in.
		/// </summary>
		internal void SetValues(KeyTypeModelData keyTypeModelData, double keyLengthOnShaft, double keyLengthOnHub)
		{
			SetValues(keyTypeModelData);

			ShaftSupportingKeyLength_l1tr = keyLengthOnShaft;
			HubSupportingKeyLength_l2tr = keyLengthOnHub;
		}

		/// <summary>
		/// Loads the whole model and then replaces the four torques with the arguments. Callers can
		/// evaluate other torque levels this way without changing the stored model data, as long as
		/// these assignments stay after the base call.
		/// </summary>
		internal void SetValues(KeyTypeModelData keyTypeModelData, double nominalTorque, double maximumTorque, double frictionTorque, double reverseTorque)
		{
			SetValues(keyTypeModelData);

			NominalTorque_Tnenn = nominalTorque;
			MaximumTorque_Tmax = maximumTorque;
			MaximalBackwardsTorque_TmaxBack = reverseTorque;
			MinimumTorque_Trmin = frictionTorque;
		}

		/// <summary>
		/// Replaces only the four torques and leaves geometry, materials and flags as the last
		/// SetValues left them. It must not be called before any SetValues, or the remaining inputs
		/// are unset.
		/// </summary>
		internal void UpdateValues(double nominalTorque, double maximumTorque, double frictionTorque, double reverseTorque)
		{
			NominalTorque_Tnenn = nominalTorque;
			MaximumTorque_Tmax = maximumTorque;
			MaximalBackwardsTorque_TmaxBack = reverseTorque;
			MinimumTorque_Trmin = frictionTorque;
		}

		/// <summary>
		/// Changes only nominal and maximum torque. The friction torque and reverse torque already
		/// held are kept unchanged.
		/// </summary>
		internal void UpdateValues(double nominalTorque, double maximumTorque)
		{
			NominalTorque_Tnenn = nominalTorque;
			MaximumTorque_Tmax = maximumTorque;
		}

		/// <summary>
		/// Validates the key length against the standard's range of 0.5·d to 2.0·d. A value outside
		/// that range adds a message with the first flag set to true, and one above 1.3·d adds a
		/// message with the first flag set to false. Example: d = 40 allows 20 to 80 and warns
		/// above 52. A length of 60 therefore produces only the second message, and a length of 90
		/// produces both.
		/// </summary>
		public void CheckForErrors(KeyTypeModelData keyTypeModelData)
		{
			/// Проверяем данные на соответствие стандарту
			if (KeySupportingLength_ltr < 0.5 * ShaftDiameter_d || KeySupportingLength_ltr > 2.0 * ShaftDiameter_d)
			{
				keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Key_Input_InvalidKeyLengthForDIN6892, true, true));
			}

			if (KeySupportingLength_ltr > 1.3 * ShaftDiameter_d)
			{
				keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Key_Input_UnrecommendedKeyLengthForDIN6892, false, true));
			}
		}

		/// <summary>
		/// SetValues is called first, so each run starts from the current model data. A target that
		/// is not one of the three cases leaves every result untouched.
		/// </summary>
		public void Calculate(KeyTypeModelData keyTypeModelData)
		{
			SetValues(keyTypeModelData);

			switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
			{
				case CalculationTarget.MaximumStress:
					CalculateWithMaximumStressTarget(keyTypeModelData);
					break;

				case CalculationTarget.KeyLength:
					CalculateWithKeyLengthTarget(keyTypeModelData);
					break;

				case CalculationTarget.MaximumTorque:
					CalculateWithMaximumTorqueTarget(keyTypeModelData);
					break;
			}
		}

		/// <summary>
		/// A parallel key dispatches on CalculationTarget, while a Woodruff key dispatches on the
		/// separate CalculationTargetForWoodruffKey. The Woodruff switch has no key-length case.
		/// Any other key type computes nothing beyond SetValues.
		/// </summary>
		public void CalculateNiemannMethod(KeyTypeModelData keyTypeModelData)
		{
			SetValues(keyTypeModelData);

			if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Parallel)
			{
				switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
				{
					case CalculationTarget.MaximumStress:
						CalculateWithMaximumStressTargetNiemannMethod(keyTypeModelData);
						break;

					case CalculationTarget.KeyLength:
						CalculateWithKeyLengthTargetNiemannMethod(keyTypeModelData);
						break;

					case CalculationTarget.MaximumTorque:
						CalculateWithMaximumTorqueTargetNiemannMethod(keyTypeModelData);
						break;
				}
			}
			else if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Woodruff)
			{
				switch (keyTypeModelData.StressCalculationModelData.CalculationTargetForWoodruffKey)
				{
					case CalculationTargetForWoodruffKey.MaximumTorque:
						CalculateWithMaximumTorqueTargetNiemannMethod(keyTypeModelData);
						break;

					case CalculationTargetForWoodruffKey.MaximumStress:
						CalculateWithMaximumStressTargetNiemannMethod(keyTypeModelData);
						break;
				}
			}
		}

		/// <summary>
		/// The sliding option is forced to DIN6892 here, overriding what SetValues chose from the
		/// model. Because of this, the maximum-stress target always uses the standard's sliding
		/// treatment, whatever the model's sliding flag says.
		/// </summary>
		public void CalculateWithMaximumStressTarget(KeyTypeModelData keyTypeModelData)
		{
			keyTypeModelData.StressCalculationModelData.IsCurrentPoint = true;
			// This must stay after the Calculate call to SetValues and before
			// ExecuteMainAlgorithm, or the model's Recalculated choice would be the one in effect.
			ShaftHubSlidingOption = ShaftHubSlidingOption.DIN6892;
			ExecuteMainAlgorithm(keyTypeModelData);

			// The reported shaft stress is the larger of the equivalent and the maximum surface
			// pressure. For example, p1eq = 80 and p1max = 120 give 120.
			keyTypeModelData.StressCalculationModelData.CalculatedShaftStress_cShS = System.Math.Max(ShaftPressureStressEq_p1eq, ShaftPressureStressMax_p1max);
			keyTypeModelData.StressCalculationModelData.CalculatedShaftSafityFactor_cShS = ShaftMinimalSafety_sSF;

			keyTypeModelData.StressCalculationModelData.CalculatedHubStress_cHS = System.Math.Max(HubPressureStressEq_p2eq, HubPressureStressMax_p2max);
			keyTypeModelData.StressCalculationModelData.CalculatedHubSafityFactor_cHS = HubMinimalSafety_hSF;

			// The key stress is taken as the larger of the already stored shaft and hub values
			// rather than the key's own pressure fields. This line therefore has to follow the two
			// assignments above it.
			keyTypeModelData.StressCalculationModelData.CalculatedKeyStress_cKS = System.Math.Max(keyTypeModelData.StressCalculationModelData.CalculatedShaftStress_cShS, keyTypeModelData.StressCalculationModelData.CalculatedHubStress_cHS);
			keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS = KeyMinimalSafety_kSF;

			// The safety flags are copied exactly as ExecuteMainAlgorithm left them. Nothing is
			// recomputed here.
			keyTypeModelData.StressCalculationModelData.IsAssemblySafe = IsAssemblySafe;
			keyTypeModelData.StressCalculationModelData.IsKeySafe = IsKeySafe;
			keyTypeModelData.StressCalculationModelData.IsShaftSafe = IsShaftSafe;
			keyTypeModelData.StressCalculationModelData.IsHubSafe = IsHubSafe;
		}
		#endregion
	}
}
