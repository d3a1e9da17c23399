/*
 * Holds the inputs of a load diagram: the load tables for start, merge, intermediate rows and end,
 * user moves made in the scheme window, and strength and alarm results. Each LoadsInputDataObject
 * entry can carry several LoadDiagramLoadObjects sets, each with its own ComplexForceID, and
 * creating a set registers five load parameters in Parameters under the key of the entry's
 * BasePartID, that ID and a load type. The five load properties look a parameter up through
 * _basePartID and _complexForceID, so callers set those two fields before reading or writing
 * values through GetParamByLoadTypes or SetParamByLoadTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    /// <summary>
    /// 荷重計算書の入力パラメータ
    /// </summary>
    public class LoadsDiagramInput:IVariableHolder
    {
        /// <summary>
        /// 荷重パラメータ用の参照IDのオフセット
        /// </summary>
        private const int ParametersReferenceIdOffset = 1000;

        #region パラメータ系プロパティ
        /// <summary>
        /// Keyed store of the load parameters created for every load set; filled by
        /// LoadsInputDataObject.CreateParameters and emptied by its RemoveParameters.
        /// </summary>
        public LoadDiagramParameters Parameters { get; set;}

        /// <summary>
        /// Together with _complexForceID, this selects which stored parameters the Torque,
        /// Rotation, AxialForce, RadialLoad and BendingMoment properties return.
        /// </summary>
        public ulong _basePartID;

        /// <summary>
        /// 決定合成位置ID
        /// </summary>
        public int _complexForceID;

        /// <summary>
        /// 選択してる荷重情報の数
        /// </summary>
        public int _selectLoadObjectIndex;

        /// <summary>
        /// Records the load type last passed to GetParamByLoadTypes or SetParamByLoadTypes; the
        /// default branch of the getter leaves it unchanged.
        /// </summary>
        public TFlex.Gears.Plugin.Shaft.LoadTypes _shaftLoadTypes;

        #region // トルク
        public RealParameter Torque
        {
            get
            {
                // Looks the parameter up on every read, so changing _basePartID or _complexForceID
                // switches the property to another load set.
                return LoadDiagramParameters.GetParameter(this, _basePartID, _complexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Torque);
            }
        }
        #endregion // トルク
        #region // 回転数
        public RealParameter Rotation
        {
            get
            {
                return LoadDiagramParameters.GetParameter(this, _basePartID, _complexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Rotation);
            }
        }
        #endregion // 回転数
        #region // 軸力
        public RealParameter AxialForce
        {
            get
            {
                return LoadDiagramParameters.GetParameter(this, _basePartID, _complexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.AxialForce);
            }
        }
        #endregion // 軸力
        #region // 径方向力
        public RealParameter RadialLoad
        {
            get
            {
                return LoadDiagramParameters.GetParameter(this, _basePartID, _complexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.RadialForce);
            }
        }
        #endregion // ラジアル荷重
        #region // 曲げ
        public RealParameter BendingMoment
        {
            get
            {
                return LoadDiagramParameters.GetParameter(this, _basePartID, _complexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Moment);
            }
        }
        #endregion // 曲げ
        #endregion // パラメータ系プロパティ
        

        /// <summary>
        /// 荷重線表示
        /// </summary>
        public bool LoadLineVisible { get; set; } = true;

        /// <summary>
        /// 開始荷重のパラメータ
        /// </summary>
        public List<LoadsInputDataObject> LoadParametersStart { get; set; } = new List<LoadsInputDataObject>();

        /// <summary>
        /// Mergeのパラメータ
        /// </summary>
        public List<LoadsInputDataObject> LoadParametersMerge { get; set; } = new List<LoadsInputDataObject>();

        /// <summary>
        /// 中間荷重のパラメータ
        /// </summary>
        public List<List<LoadsInputDataObject>> LoadParametersIntermediate { get; set; } = new List<List<LoadsInputDataObject>>();

        /// <summary>
        /// 終了荷重のパラメータ
        /// </summary>
        public List<LoadsInputDataObject> LoadParametersEnd { get; set; } = new List<LoadsInputDataObject>();

        /// <summary>
        /// ユーザー移動ディクショナリ
        /// </summary>
        public List<SchemObjectMovement> SchemObjectMovements { get; set; } = new List<SchemObjectMovement>();

        /// <summary>
        /// ユーザー移動有無
        /// </summary>
        public bool UserMovements { get; set; } = true;

        /// <summary>
        ///  強度計算非対象リスト
        /// </summary>
        public List<string> StrengthInValidResultsObjName { get; set; } = new List<string>();

        /// <summary>
        /// FA計算結果アラームのVisualIDリスト
        /// </summary>
        public List<int> AlarmVisualID { get; set; } = new List<int>();

        /// <summary>
        /// 荷重等の指示管理を行うID
        /// </summary>
        public class StartDiagramID
        {
            /// <summary>
            /// 親要素となるNativeProxyId
            /// </summary>
            public ulong StartParentProxyId { get; set; }

            /// <summary>
            /// 順番を示すindex
            /// </summary>
            public int OrderIndex { get; set; } = -1;
        }

        public LoadsDiagramInput()
        {
        }

        /// <summary>
        /// SchemeModelWindow上で移動させた形状の情報
        /// </summary>
        public class SchemObjectMovement
        {
            /// <summary>
            /// 形状のProxyID
            /// </summary>
            public ulong BaseDetailProxyId { get; set; }
            /// <summary>
            /// X方向移動量
            /// </summary>
            public double Dx { get; set; }
            /// <summary>
            /// Y方向移動量
            /// </summary>
            public double Dy { get; set; }
            /// <summary>
            /// SchemeModelWindowのVisualDetailで指定したVisulalID
            /// </summary>
            public int VisualDetailID { get; set; } = -1;
        }

        public LoadsDiagramInput(ProxyOperation proxyOperation)
        {
            /// Parameters 情報をセット
            InitializeHolders(proxyOperation);
            Parameters = new LoadDiagramParameters(proxyOperation);
        }

        public IEnumerable<IInputParameter> GetInputParameters()
        {
            // Yields a single null entry; InitializeHolders calls through ?. so that entry creates
            // no holder.
            yield return null;
        }

        /// <summary>
        /// Copies list references, not list contents, so both inputs share and modify the same
        /// lists afterwards; Parameters and the ID fields are not copied.
        /// </summary>
        public void Assign(LoadsDiagramInput other)
        {
            LoadParametersStart = other.LoadParametersStart;
            LoadParametersMerge = other.LoadParametersMerge;
            LoadParametersIntermediate = other.LoadParametersIntermediate;
            LoadParametersEnd = other.LoadParametersEnd;
            SchemObjectMovements = other.SchemObjectMovements;
            StrengthInValidResultsObjName = other.StrengthInValidResultsObjName;
            AlarmVisualID = other.AlarmVisualID;
            LoadLineVisible = other.LoadLineVisible;
            UserMovements = other.UserMovements;
        }

        public void InitializeHolders(ProxyOperation owner)
        {
            var i = ParametersReferenceIdOffset;
            foreach (var param in GetInputParameters())
            {
                // The counter still advances for null entries, so each parameter keeps the id that
                // matches its place in the sequence.
                param?.CreateHolder(i, owner);
                i++;
            }
        }

        /// <summary>
        /// Parameters情報更新
        /// </summary>
        /// <param name="owner"></param>
        internal void UpdateReferences(ProxyOperation owner)
        {
            Parameters?.UpdateReference(owner);
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
        {
        }

        /// <summary>
        /// Each load type reads the matching property, converts it to a unit parameter and records
        /// the type in _shaftLoadTypes as a side effect; an unknown type yields a new default
        /// parameter.
        /// </summary>
        public DoubleDefaultUnitParameter GetParamByLoadTypes(TFlex.Gears.Plugin.Shaft.LoadTypes loadTypes)
        {
            switch (loadTypes)
            {
                case TFlex.Gears.Plugin.Shaft.LoadTypes.Rotation:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.Rotation;
                    return Utils.UnitParameByRealParam(Rotation);
                case TFlex.Gears.Plugin.Shaft.LoadTypes.Torque:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.Torque;
                    return Utils.UnitParameByRealParam(Torque);
                case TFlex.Gears.Plugin.Shaft.LoadTypes.AxialForce:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.AxialForce;
                    return Utils.UnitParameByRealParam(AxialForce);
                case TFlex.Gears.Plugin.Shaft.LoadTypes.RadialForce:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.RadialForce;
                    return Utils.UnitParameByRealParam(RadialLoad);
                case TFlex.Gears.Plugin.Shaft.LoadTypes.Moment:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.Moment;
                    return Utils.UnitParameByRealParam(BendingMoment);
                default:
                    return new DoubleDefaultUnitParameter();
            }
        }

        /// <summary>
        /// Writes value, unit and UseValue into the stored parameter picked by _basePartID,
        /// _complexForceID and the load type; an unknown type changes nothing.
        /// </summary>
        public void SetParamByLoadTypes(TFlex.Gears.Plugin.Shaft.LoadTypes loadTypes, DoubleDefaultUnitParameter parameter)
        {
            switch (loadTypes)
            {
                case TFlex.Gears.Plugin.Shaft.LoadTypes.Rotation:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.Rotation;
                    SetRealParameterByDouble(Rotation, parameter);
                    break;
                case TFlex.Gears.Plugin.Shaft.LoadTypes.Torque:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.Torque;
                    SetRealParameterByDouble(Torque, parameter);
                    break;
                case TFlex.Gears.Plugin.Shaft.LoadTypes.AxialForce:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.AxialForce;
                    SetRealParameterByDouble(AxialForce, parameter);
                    break;
                case TFlex.Gears.Plugin.Shaft.LoadTypes.RadialForce:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.RadialForce;
                    SetRealParameterByDouble(RadialLoad, parameter);
                    break;
                case TFlex.Gears.Plugin.Shaft.LoadTypes.Moment:
                    _shaftLoadTypes = TFlex.Gears.Plugin.Shaft.LoadTypes.Moment;
                    SetRealParameterByDouble(BendingMoment, parameter);
                    break;
            }
        }

        private void SetRealParameterByDouble(RealParameter rewriting, DoubleDefaultUnitParameter setting)
        {
            // Value and unit are written together so the number is read in the unit that came with
            // it, and UseValue is copied separately.
            rewriting.Set(setting.Value, null, setting.Unit);
            rewriting.UseValue = setting.UseValue;
        }

        /// <summary>
        /// 保存している、LoadParametersIntermediateの情報をクリアする関数。
        /// TF2018で生成された新規ファイルが正常に描画できないため、繰り返し起動毎に新規に作成しなおすように作成した。
        /// </summary>
        public void ParametersIntermediateClear()
        {
            // Each load set is released by its index through RemoveParameters, which leaves the
            // LoadObjects lists themselves unchanged, so the foreach loops stay valid.
            foreach(var loadrows in LoadParametersIntermediate)
            {
                foreach(var loadobjects in loadrows)
                {
                    var intloadparamindex = 0;
                    foreach(var loadparam in loadobjects.LoadObjects)
                    {
                        loadobjects.RemoveParameters(this, intloadparamindex);
                        intloadparamindex++;
                    }
                }
            }
            // The row list is cleared only after every set's parameters have been removed from
            // Parameters.
            LoadParametersIntermediate.Clear();
        }
    }

    /// <summary>
    /// One row of the load table, tied to a part by BasePartID and holding any number of load sets,
    /// each with its own ComplexForceID.
    /// </summary>
    public class LoadsInputDataObject
    {
        /// <summary>
        /// Level2上に存在するオブジェクトなどのProxyObjectId
        /// </summary>
        public ulong BasePartID { get; set; }

        /// <summary>
        /// MachineryのProxyObjectId
        /// </summary>
        public int MachineryPartID { get; set; } = -1;

        /// <summary>
        /// 荷重線番号
        /// </summary>
        public int LoadLineNumber { get; set; } = -1;

        /// <summary>
        /// 荷重線番号連番
        /// </summary>
        public int GeneralRow { get; set; }

        /// <summary>
        /// 任意入力可能データ
        /// </summary>
        public List<LoadDiagramLoadObjects> LoadObjects { get; set; } = new List<LoadDiagramLoadObjects>();

        /// <summary>
        /// パラメータ更新用
        /// </summary>
        public int CurrentSelectLoadObjects { get; set; }

        /// <summary>
        /// パラメータ生成
        /// </summary>
        public void CreateParameters(LoadsDiagramInput input, int selectLoadObjectIndex)
        {
            // The selection is stored on both the entry and the input before the append check, so
            // a call that adds nothing still changes the current selection.
            CurrentSelectLoadObjects = selectLoadObjectIndex;
            input._selectLoadObjectIndex = selectLoadObjectIndex;
            // Only appending is allowed: with two sets, index 2 adds a third and creates its
            // parameters, while index 1 returns at once and leaves the existing set and its
            // parameters untouched.
            if (LoadObjects.Count == selectLoadObjectIndex)
            {
                LoadObjects.Add(new LoadDiagramLoadObjects());
            }
            else
            {
                return;
            }
            var loadobjects = LoadObjects[selectLoadObjectIndex];
            // A fresh ComplexForceID separates this set's parameters from those of the entry's
            // other sets, which share the same BasePartID.
            loadobjects.ComplexForceID = new IdGenerator_RandomWithGuidAsSeed().Generate();
            // The defaults of the new set, zero in newton-metres, rpm and newtons, seed the five
            // stored parameters.
            var torque = LoadDiagramParameters.CreateParameter(loadobjects.Torque.Value, loadobjects.Torque.Unit, BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Torque);
            var rotation = LoadDiagramParameters.CreateParameter(loadobjects.Rotation.Value, loadobjects.Rotation.Unit, BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Rotation);
            var axialforce = LoadDiagramParameters.CreateParameter(loadobjects.AxialForce.Value, loadobjects.AxialForce.Unit, BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.AxialForce);
            var radialload = LoadDiagramParameters.CreateParameter(loadobjects.RadialLoad.Value, loadobjects.RadialLoad.Unit, BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.RadialForce);
            var bendingmoment = LoadDiagramParameters.CreateParameter(loadobjects.BendingMoment.Value, loadobjects.BendingMoment.Unit, BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Moment);
            input.Parameters.AddNew(new DictionarySerializible<LoadDiagramParameterKey, RealParameter>.DictionaryElement[]{ torque, rotation, axialforce, radialload, bendingmoment });
        }
        /// <summary>
        /// パラメータ削除
        /// </summary>
        public void RemoveParameters(LoadsDiagramInput input, int selectLoadObjectIndex)
        {
            // An index at or beyond the end of LoadObjects is ignored.
            if (LoadObjects.Count() <= selectLoadObjectIndex)
            {
                return;
            }
            var loadobjects = LoadObjects[selectLoadObjectIndex];
            input.Parameters.RemoveParameter (BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Torque);
            input.Parameters.RemoveParameter(BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.Rotation);
            input.Parameters.RemoveParameter(BasePartID, loadobjects.ComplexForceID, TFlex.Gears.Plugin.Shaft.LoadTypes.AxialForce);
        }

        /// <summary>
        /// Appends a new load set with its parameters; for a fresh entry that is its first set.
        /// </summary>
        public void CreateParameters(LoadsDiagramInput input)
        {
            // Passing the current count makes the index the next free slot, so the append check in
            // CreateParameters always passes.
            CreateParameters(input, LoadObjects.Count);
        }

        /// <summary>
        /// Releases the parameters of every load set of this entry.
        /// </summary>
        public void RemoveParameters(LoadsDiagramInput input)
        {
            for (var i = 0; i < LoadObjects.Count; i++)
            {
                RemoveParameters(input, i);
            }
        }

        /// <summary>
        /// 選択されているindexに基づき、ComplexForceIDが要求されている為取得する関数
        /// </summary>
        public int SetSelectLoadIdGetComplexForceID(LoadsDiagramInput input, int selectLoadObjectIndex)
        {
            // For an index within range, the selection is moved and that set's ComplexForceID is
            // returned; otherwise, for example index 2 with two sets, the result is 0 and the
            // selection is left unchanged.
            if (LoadObjects.Count > selectLoadObjectIndex)
            {
                CurrentSelectLoadObjects = selectLoadObjectIndex;
                input._selectLoadObjectIndex = selectLoadObjectIndex;
                return LoadObjects[CurrentSelectLoadObjects].ComplexForceID;
            }

            return 0;
        }

        /// <summary>
        /// 機械要素データ格納用クラスを基に、必要なデータをセットする関数
        /// </summary>
        /// <param name="machineryObject"></param>
        public void SetBaseValues(MachineryExternalObjectID machineryObject)
        {
            // Copies the four identifiers from the machinery object; the load sets in LoadObjects
            // are not changed.
            BasePartID = machineryObject.BasePartID;
            MachineryPartID= machineryObject.MachineryPartID;
            LoadLineNumber= machineryObject.LoadLineNumber;
            GeneralRow = machineryObject.GeneralRow;
        }
    }

    /// <summary>
    /// 任意で入力可能な項目のみ、1つにまとめたクラス
    /// </summary>
    public class LoadDiagramLoadObjects
    {
        /// <summary>
        /// 決定合成位置ID
        /// </summary>
        public int ComplexForceID { get; set; }

        /// <summary>
        /// 2つの要素を繋ぐネジ伝達要素の名称
        /// </summary>
        public string SourceConnectObjectName { get; set; } = "";

        /// <summary>
        /// 入方向・出方向かを決定する際に使用
        /// </summary>
        public TFlex.Gears.Plugin.Shaft.LoadDirectionType LoadDirection { get; set; }

        /// <summary>
        /// トルク
        /// </summary>
        public DoubleDefaultUnitParameter Torque { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Torque.NewtonMeter);

        /// <summary>
        /// 回転数
        /// </summary>
        public DoubleDefaultUnitParameter Rotation { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.AngularVelocity.RevolutionsPerMinute);

        /// <summary>
        /// 軸力
        /// </summary>
        public DoubleDefaultUnitParameter AxialForce { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Force.Newton);

        /// <summary>
        /// ラジアル荷重
        /// </summary>
        public DoubleDefaultUnitParameter RadialLoad { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Force.Newton);

        /// <summary>
        /// 曲げ(ベンディングモーメント)
        /// </summary>
        public DoubleDefaultUnitParameter BendingMoment { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Torque.NewtonMeter);

        /// <summary>
        /// 追加する際に、true判定する。
        /// この荷重が次に伝わるかどうか
        /// 伝わる場合はtrue
        /// 伝わらない場合はfalse
        /// </summary>
        public bool[] IsTransferedFurther { get; set; }= new bool[Utils.GetEnumArray<TFlex.Gears.Plugin.Shaft.LoadTypes>().Length];

        /// <summary>
        /// The property initializer has already created the array, one slot per LoadTypes value,
        /// before this body marks every load type as passed on by default.
        /// </summary>
        public LoadDiagramLoadObjects()
        {
            for (int i = 0; i < IsTransferedFurther.Length; i++)
            {
                IsTransferedFurther[i] = true;
            }
        }
    }
}
