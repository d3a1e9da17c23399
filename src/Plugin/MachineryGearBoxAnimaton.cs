/*
 * Builds rotation animation for the gearings, key and spline joints, shafts and wheels of a 3D
 * document. The constructor wraps each matching external operation as a connection that holds
 * fragment data; each fragment gets a rotation transformation driven by its own variable. It then
 * attaches every gearing or joint to the shafts and wheels sharing its fragments and splits the
 * collected connections into mechanisms. Each mechanism binds a drive fragment to its own variable
 * and recalculates. Recalculation walks the connections and writes each fragment variable as an
 * expression of its neighbour's variable and the ratio. The static Fragments registry lets
 * connections that meet on a fragment share one fragment data object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Plugin
{
	class MachineryGearBoxAnimaton
	{
		/// <summary>
		/// Prefixes of the attribute names that tag animation variables; the suffix is the fragment
		/// id for fragment variables (AV_&lt;id&gt;) and the mechanism index for mechanism
		/// variables (MV_&lt;index&gt;).
		/// </summary>
		internal const string FragmentVariableAttributeBaseName = "AV_";
		internal const string MechanismVariableAttributeBaseName = "MV_";

		/// <summary>
		/// Each AnimationFragmentData adds itself here when constructed, and FindByFragment3D
		/// searches it, so a fragment shared by a shaft and a gearing resolves to one object and
		/// one variable. Being static, it is shared by all instances.
		/// </summary>
		internal static List<AnimationFragmentData> Fragments = new List<AnimationFragmentData>();
		internal List<Mechanism> Mechanisms = new List<Mechanism>();

		private List<AnimationTwoParts> GearingAndJoints = new List<AnimationTwoParts>();
		private List<AnimationSingleDetail> ShaftsAndWheels = new List<AnimationSingleDetail>();

		/// <summary>
		/// Connections not yet placed in a mechanism; LinkDetailsToJoints fills it and each
		/// CreateMechanisms round removes what it grouped.
		/// </summary>
		private List<AnimationConnection> _commonTempList;

		/// <summary>
		/// Index of the next mechanism, used as its Id and so in its variable attribute: MV_0, then
		/// MV_1.
		/// </summary>
		private int Count;
		private Document _doc;

		public MachineryGearBoxAnimaton(Document doc)
		{
			_doc = doc;

			// Every connection is built before linking starts, because linking matches fragment
			// ids across the complete lists.
			Document3D.GetExternalOperations(doc)
				.Where(FilterMachineryOperations)
				.Where(it => it != null)
				.ToList()
				.ForEach(it => GenerateAnimationConnections(it, doc));
			LinkDetailsToJoints();
			CreateMechanisms();
		}

		/// <summary>
		/// A shaft or wheel gets a gearing or joint as dependent when its fragment id equals either
		/// fragment id of that connection; the merged list puts shafts and wheels before gearings
		/// and joints.
		/// </summary>
		private void LinkDetailsToJoints()
		{
			_commonTempList = new List<AnimationConnection>();
			foreach (var item in GearingAndJoints)
			{
				var shaftsOrWheelsOfFirst3d = ShaftsAndWheels.FindAll(it => it.FirstFragment.FragmentId == item.FirstFragment.FragmentId);
				var shaftsOrWheelsOfSecond3d = ShaftsAndWheels.FindAll(it => it.FirstFragment.FragmentId == item.SecondFragment.FragmentId);
				shaftsOrWheelsOfFirst3d.ForEach(it => it.AddDependentConnection(item));
				shaftsOrWheelsOfSecond3d.ForEach(it => it.AddDependentConnection(item));
			}
			_commonTempList.AddRange(ShaftsAndWheels);
			_commonTempList.AddRange(GearingAndJoints);
		}

		/// <summary>
		/// Each round collects one group, drops its members from the working list by Id, creates a
		/// mechanism with index Count and recurses while items remain. For example, one gear chain
		/// plus one independent joint gives mechanism 0 for the chain and mechanism 1 for the
		/// joint.
		/// </summary>
		private void CreateMechanisms()
		{
			var connections = CollectLinkedFragments(_commonTempList);
			_commonTempList = _commonTempList.Where(common => !connections.Exists(it => it.Id == common.Id)).Distinct().ToList();

			var mechanism = new Mechanism(connections, _doc, Count);
			Mechanisms.Add(mechanism);
			Count++;
			if (_commonTempList.Count > 0)
			{
				CreateMechanisms();
			}
		}

		/// <summary>
		/// An unclaimed independent two-part connection is returned alone, but only if nothing has
		/// been collected yet; otherwise it waits for a later round. Every other item adds itself
		/// and each remaining item sharing one of its fragments. So one call gathers all remaining
		/// connections except unclaimed independent ones. The lookups scan _commonTempList, which
		/// is the list passed in.
		/// </summary>
		private List<AnimationConnection> CollectLinkedFragments(List<AnimationConnection> animations)
		{
			var result = new List<AnimationConnection>();
			foreach (var item in animations)
			{
				// Independent means both fragment data objects were created by the same operation.
				// For example, neither fragment had been registered by an earlier connection.
				if (!item.IsInMechanism && item is AnimationTwoParts independentConnection && independentConnection.IsIndependent())
				{
					// Keeps an independent connection in a mechanism of its own.
					if (result.Count == 0)
					{
						result.Add(independentConnection);
						independentConnection.IsInMechanism = true;
						return result;
					}
					continue;
				}
				void MakeEach(AnimationConnection connection)
				{
					if (!connection.IsInMechanism)
					{
						connection.IsInMechanism = true;
						result.Add(connection);
					}
				}
				// IsInMechanism in MakeEach stops an item from being added twice when it shares
				// fragments with several items.
				if (item is AnimationSingleDetail animationSingleDetail)
				{
					_commonTempList.Where(it => it is AnimationSingleDetail).ToList()
						.FindAll(it => it.HasFragment(animationSingleDetail.FirstFragment.FragmentId)).Where(it => it != null).ToList()
						.ForEach(it => MakeEach(it));
					_commonTempList.Where(it => it is AnimationTwoParts).Cast<AnimationTwoParts>().ToList()
						.FindAll(it => it.HasFragment(animationSingleDetail.FirstFragment.FragmentId)).Where(it => it != null).ToList()
						.ForEach(it => MakeEach(it));
					MakeEach(animationSingleDetail);
				}
				else if (item is AnimationTwoParts animationTwoParts)
				{
					// This filter keeps the single details whose fragment is one of the two
					// fragments of this connection.
					_commonTempList.Where(it => it is AnimationSingleDetail).ToList()
						.FindAll(it => it.HasFragment(animationTwoParts.FirstFragment.FragmentId) ||
									   it.HasFragment(animationTwoParts.SecondFragment.FragmentId)).Where(it => it != null).ToList()
						.ForEach(it => MakeEach(it));
					_commonTempList.Where(it => it is AnimationTwoParts).Cast<AnimationTwoParts>().ToList()
						.FindAll(it => it.HasFragment(animationTwoParts.FirstFragment.FragmentId) || 
									   it.HasFragment(animationTwoParts.SecondFragment.FragmentId)).Where(it => it != null).ToList()
						.ForEach(it => MakeEach(it));
				}
			}
			return result;
		}

		/// <summary>
		/// Matches by the fragment's object id and repoints the registered data to doc before
		/// returning it. Returns null when the fragment is not registered, and callers then create
		/// new data.
		/// </summary>
		public static AnimationFragmentData FindByFragment3D(Fragment3D fr, Document doc)
		{
			var id = fr.GetObjectId();
			Fragments.Find(it => it.FragmentId == id)?.UpdateDocument(doc);
			return Fragments.Find(it => it.FragmentId == id);
		}

		/// <summary>
		/// Only the seven proxy type ids listed pass; the same ids are dispatched in
		/// GenerateAnimationConnections.
		/// </summary>
		private bool FilterMachineryOperations(ExternalOperation exOper)
		{
			switch (exOper.TypeID)
			{
				case (int)TFProxyObjectsId.Gearing:
				case (int)TFProxyObjectsId.BevelGearing:
				case (int)TFProxyObjectsId.WormGearing:
				case (int)TFProxyObjectsId.KeyJoint:
				case (int)TFProxyObjectsId.SplineJoint:
				case (int)TFProxyObjectsId.Wheel:
				case (int)TFProxyObjectsId.Shaft:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Duplicates are skipped by object id. Gearings and joints become two-part connections;
		/// wheels and shafts become single details.
		/// </summary>
		internal void GenerateAnimationConnections(ExternalOperation exOper, Document doc)
		{
			switch (exOper.TypeID)
			{
				case (int)TFProxyObjectsId.Gearing:
				case (int)TFProxyObjectsId.BevelGearing:
				case (int)TFProxyObjectsId.WormGearing:
				case (int)TFProxyObjectsId.KeyJoint:
				case (int)TFProxyObjectsId.SplineJoint:
					if (GearingAndJoints.Exists(it => it.Id == exOper.GetObjectId()))
					{
						break;
					}
					var gearOrJoint = new AnimationTwoParts(exOper, doc);
					GearingAndJoints.Add(gearOrJoint);
					break;
				case (int)TFProxyObjectsId.Wheel:
				case (int)TFProxyObjectsId.Shaft:
					if (ShaftsAndWheels.Exists(it => it.Id == exOper.GetObjectId()))
					{
						break;
					}
					var wheelOrShaft = new AnimationSingleDetail(exOper, doc);
					ShaftsAndWheels.Add(wheelOrShaft);
					break;
			}
		}

		/// <summary>
		/// One group of linked connections driven by a single document variable. The drive fragment
		/// follows that variable, and the other fragments are derived from it through the chain.
		/// </summary>
		internal class Mechanism
		{
			private int Id;
			private Document _doc;
			internal List<AnimationConnection> Connections;

			internal AnimationFragmentData Drive;

			/// <summary>
			/// Looked up on every access and created if missing.
			/// </summary>
			internal Variable MainVariable => GetVariable();
			
			private string VariableAttribute => $"{MechanismVariableAttributeBaseName}{Id}";

			public Mechanism(List<AnimationConnection> connections, Document doc, int id)
			{
				Connections = new List<AnimationConnection>();
				_doc = doc;
				Id = id;
				Connections.AddRange(connections);
				Connections.ForEach(it =>
				{
					it.UpdateDocument(_doc);
					it.LinkToMechanism(this);
				});
				// The drive is the first fragment of the first connection with a nonzero fragment
				// id, or 0 if there is none.
				var drive = Connections.Find(it => it.FirstFragment.FragmentId != 0)?.FirstFragment.FragmentId ?? 0;
				SetDriveFragment(drive);
				// Recalculate starts propagation through the connection that owns the drive data.
				Drive.UpdateDocument(_doc);
				Drive.Recalculate();
			}

			/// <summary>
			/// The variable is found by its attribute. If it is missing, it is created with value 0
			/// and tagged with the same attribute text, so later lookups return that same variable.
			/// </summary>
			private Variable GetVariable()
			{
				var var = _doc.GetObjectByAttribute<Variable>(VariableAttribute);
				if (var == null)
				{
					var = new Variable(_doc, VariableAttribute, 0);
					var.GetAttributes().SetTextAttribute(VariableAttribute, "AnimationVariable");
				}
				return var;
			}

			/// <summary>
			/// A change transaction is opened and ended here only if none is already open. For a
			/// two-part connection, SelectByFragmentId returns the opposite fragment of the given
			/// id, so the drive becomes the partner of that fragment.
			/// </summary>
			public void SetDriveFragment(ulong fragmentId)
			{
				bool OwnOperation = _doc.IsChanging();
				if (!OwnOperation)
				{
					_doc.BeginChanges("Animation");
				}
				foreach (var connection in Connections)
				{
					var drive = connection.SelectByFragmentId(fragmentId);
					if (drive != null)
					{
						Drive = drive;
						Drive.UpdateDocument(_doc);
						// With ratio 1 the expression is just the mechanism variable name, e.g.
						// MV_0.
						Drive.UpdateVariable(1, MainVariable, '*');
						if (!OwnOperation)
						{
							_doc.EndChanges();
						}

						return;
					}
				}
				// Reached when no connection in the mechanism matches the fragment id.
				_doc.CancelChanges();
				throw new Exception("не найдено соединение");
			}
		}

		/// <summary>
		/// One rotating fragment: its id, entity number, rotation axis, owning connection and own
		/// animation variable.
		/// </summary>
		internal class AnimationFragmentData
		{
			private AnimationConnection _owner;
			private Document _doc;

			/// <summary>
			/// Set from the parent proxy found for the entity, i.e. when the fragment lives in a
			/// shaft or wheel operation.
			/// </summary>
			internal bool IsShaftOrWheel => FragmentOwnerOperationId != 0;
			internal bool VariableUpdated;
			internal ulong ConnectionOperationId { get; private set; }
			internal ulong FragmentOwnerOperationId { get; private set; }
			internal LeadingAxis? RotationAxis { get; set; }

			/// <summary>
			/// Resolved from the current document on each access; null when the document is unset
			/// or the object is missing.
			/// </summary>
			internal Fragment3D Fragment => _doc?.GetObjectById(FragmentId) as Fragment3D;

			internal int EntityNumber;
			internal ulong FragmentId;

			private string VariableAttribute => $"{FragmentVariableAttributeBaseName}{FragmentId}";
			internal Variable Variable => GetVariable();

			public AnimationFragmentData(int entity, ulong exOperId, Document doc)
			{
				var exOper = doc?.GetObjectById(exOperId) as ExternalOperation;
				EntityNumber = entity;
				_doc = doc;
				ConnectionOperationId = exOper.GetObjectId();

				Init(entity, exOper, doc);
				Fragments.Add(this);
			}
			/// <summary>
			/// Here EntityNumber keeps its default 0 unless LoadParentInform sets it from a shaft
			/// step.
			/// </summary>
			public AnimationFragmentData(int entity, ExternalOperation exOper, Document doc, AnimationConnection owner)
			{
				_doc = doc;
				ConnectionOperationId = exOper.GetObjectId();
				_owner = owner;

				Init(entity, exOper, doc);
				Fragments.Add(this);
			}

			/// <summary>
			/// When parent information exists for the entity, the fragment is read from the parent
			/// proxy operation instead of the connection itself.
			/// </summary>
			internal Fragment3D GetFragment(int entity, ExternalOperation exOper, Document doc)
			{
				var exOperWih3DInfo = exOper;
				ulong savedOwnerId = 0;
				if ((exOper?.ConstObject is ShaftOperation) || (exOper?.ConstObject is ShaftOperation))
				{
					savedOwnerId = exOper.GetObjectId();
				}
				var inform = GearingAndJointHelper.GetParentInformationToBuild(exOperWih3DInfo, entity);
				if (inform != null)
				{
					savedOwnerId = inform.ParentProxyId;
					var con = doc?.GetObjectById(inform.ParentProxyId) as ExternalOperation;
					if (con != null)
					{
						exOperWih3DInfo = con;
					}
				}

				return GearingAndJointHelper.GetFragment(exOperWih3DInfo, entity, doc);
			}

			/// <summary>
			/// Applies only to shaft parents. It takes the entity number from the outer shaft step
			/// linked to this connection, or else from the linked internal step. It fixes the axis
			/// to X, so Init does not look the axis up.
			/// </summary>
			internal void LoadParentInform(ExternalOperation exOper)
			{
				if (!(exOper?.ConstObject is ShaftOperation shaftOper))
				{
					return;
				}
				FragmentOwnerOperationId = exOper.GetObjectId();
				var find = shaftOper.Input.Geometry.OuterShaftSteps.List.Find(it => it.Modification.ConnectedProxyObjectId == ConnectionOperationId);
				if (find != null)
				{
					EntityNumber = find.Modification.EntityNumber;
				}
				else
				{
					var findInternal = shaftOper.Input.Geometry.InternalShaftSteps.List.Find(it => it.Modification.ConnectedProxyObjectId == ConnectionOperationId);
					if (findInternal != null)
					{
						EntityNumber = findInternal.Modification.EntityNumber;
					}
				}
				RotationAxis = LeadingAxis.X;
			}

			/// <summary>
			/// Parent lookup runs before GetFragment so the fragment comes from the shaft or wheel
			/// rather than the gearing. The rotation transformation is added last, once FragmentId
			/// and the axis are known.
			/// </summary>
			private void Init(int entity, ExternalOperation exOper, Document doc)
			{
				var exOperWithInfo = exOper;
				var informBeforeShaftOrWheel = GearingAndJointHelper.GetParentInformationToBuild(exOperWithInfo, entity);
				if (informBeforeShaftOrWheel != null)
				{
					FragmentOwnerOperationId = informBeforeShaftOrWheel.ParentProxyId;
					var con = doc?.GetObjectById(FragmentOwnerOperationId) as ExternalOperation;
					if (con != null)
					{
						exOperWithInfo = con;
						LoadParentInform(exOperWithInfo);
					}
				}
				var fragment = GearingAndJointHelper.GetFragment(exOperWithInfo, entity, doc);

				FragmentId = fragment.GetObjectId();
				if (RotationAxis == null)
				{
					RotationAxis = GearingAndJointHelper.GetLeadingAxis(entity, exOperWithInfo);
				}

				AddAnimationVariableToTranformations();
			}

			/// <summary>
			/// Returns null while the fragment cannot be resolved. Otherwise it finds or creates
			/// the variable tagged AV_&lt;FragmentId&gt;.
			/// </summary>
			private Variable GetVariable()
			{
				if (Fragment == null)
				{
					return null;
				}
				var variable = _doc.GetObjectByAttribute<Variable>(VariableAttribute);
				if (variable == null)
				{
					variable = new Variable(_doc, VariableAttribute, 0);
					variable.GetAttributes().SetTextAttribute(VariableAttribute, "AnimationVariable");
				}
				return variable;
			}

			/// <summary>
			/// Pending document changes are applied before Fragment is resolved. The rotation about
			/// RotationAxis is bound to Variable, so changing the variable turns the fragment.
			/// </summary>
			private void AddAnimationVariableToTranformations()
			{
				_doc?.ApplyChanges();
				var fragment = Fragment;
				if (fragment == null)
				{
					return;
				}
				if (RotationAxis != null)
				{
					fragment.Transformations.AddBaseTransfGroup().AddRotationTransformation((LeadingAxis)RotationAxis, Variable);
				}
			}

			/// <summary>
			/// Written once. VariableUpdated blocks later writes, and this ends the propagation
			/// walk when it reaches a fragment again. A fragment is never bound to its own
			/// variable. Example: ratio -2, main AV_17, multiplier '/' gives AV_17/-2. A ratio
			/// within 1e-7 of 1 gives AV_17.
			/// </summary>
			internal void UpdateVariable(double ratio, Variable mainVariable, char multiplier)
			{
				if (VariableUpdated)
				{
					return;
				}
				if (mainVariable == null)
				{
					return;
				}
				var mainVariableName = mainVariable.Name;
				if (mainVariableName == VariableAttribute)
				{
					return;
				}
				if (Variable == null)
				{
					return;
				}
				var expres = Utils.DoublesAreEqual(ratio, 1, Math.Pow(10, -7)) ? mainVariableName ?? "" : $"{mainVariableName}{multiplier}{ratio}";
				Variable.Expression = expres;
				VariableUpdated = true;
			}

			/// <summary>
			/// Starts propagation from this fragment through the connection that created it.
			/// </summary>
			public void Recalculate()
			{
				_owner.UpdateVariables(this, _doc, '*');
			}
			public void UpdateDocument(Document doc)
			{
				_doc = doc;
			}
		}

		/// <summary>
		/// Base of every animated item. The operation is resolved by Id from the current document
		/// on each access, and the owner is the mechanism the item was linked to.
		/// </summary>
		internal abstract class AnimationConnection
		{
			internal AnimationFragmentData FirstFragment { get; set; }
			protected Document _doc;
			protected Mechanism _owner;
			internal bool IsInMechanism;
			public ulong Id;
			protected ExternalOperation _exOper => _doc?.GetObjectById(Id) as ExternalOperation;

			internal string Name => _exOper?.Name ?? "";

			public AnimationConnection(ExternalOperation exOper, Document doc)
			{
				Id = exOper.GetObjectId();
				_doc = doc;
			}

			/// <summary>
			/// Entity 1 yields division and any other entity yields multiplication.
			/// </summary>
			protected char SelectOperator(int sourceEntity)
			{
				if (sourceEntity == 1)
				{
					return '/';
				}
				return '*';
			}
			
			public void UpdateDocument(Document doc)
			{
				_doc = doc;
			}

			internal void LinkToMechanism(Mechanism mechanism)
			{
				_owner = mechanism;
			}

			public virtual AnimationFragmentData FindByFragmentId(ulong id)
			{
				if (FirstFragment.FragmentId == id)
				{
					return FirstFragment;
				}
				return null;
			}

			protected virtual void AddFragment()
			{
			}

			/// <summary>
			/// For a single fragment this returns the same fragment; two-part connections override
			/// it to return the opposite one.
			/// </summary>
			internal virtual AnimationFragmentData SelectByFragmentId(ulong id)
			{
				if (FirstFragment.FragmentId == id)
				{
					return FirstFragment;
				}
				return null;
			}

			/// <summary>
			/// The base only switches the document; the overrides call it first.
			/// </summary>
			internal virtual void UpdateVariables(AnimationFragmentData currentFragment, Document doc, char multiplier)
			{
				UpdateDocument(doc);
			}

			internal virtual bool HasFragment(ulong id)
			{
				return FirstFragment.FragmentId == id;
			}

			internal virtual bool HasNotUpdatedVariables()
			{
				return !FirstFragment.VariableUpdated;
			}
		}

		/// <summary>
		/// Gearing or joint between two fragments; Ratio converts the first fragment's rotation
		/// into the second's.
		/// </summary>
		internal class AnimationTwoParts : AnimationConnection
		{
			private double ratio = 1;
			/// <summary>
			/// ReverceRatio flips the sign on read only; the stored value is unchanged.
			/// </summary>
			public double Ratio { get => ratio * (ReverceRatio ? -1 : 1); protected set => ratio = value; }
			internal bool ReverceRatio { get; set; }
			private char Operator = '*';
			internal AnimationFragmentData SecondFragment { get; set; }

			/// <summary>
			/// Fragments are built before the ratio, and DefineRatio reads the operation through
			/// _exOper.
			/// </summary>
			public AnimationTwoParts(ExternalOperation exOper, Document doc) : base(exOper, doc)
			{
				AddFragment();
				DefineRatio();
			}

			internal override bool HasNotUpdatedVariables()
			{
				return !FirstFragment.VariableUpdated || !SecondFragment.VariableUpdated;
			}

			public AnimationTwoParts(AnimationFragmentData fragment, ExternalOperation exOper, Document doc) : base(exOper, doc)
			{
				GetByEntityNumber(fragment?.EntityNumber ?? -1);
				AddFragment();
				DefineRatio();
			}

			private AnimationFragmentData GetByEntityNumber(int entity)
			{
				if (entity == 0)
				{
					return FirstFragment;
				}
				else if (entity == 1)
				{
					return SecondFragment;
				}

				return null;
			}

			internal bool IsIndependent()
			{
				return FirstFragment.ConnectionOperationId == SecondFragment.ConnectionOperationId;
			}

			/// <summary>
			/// GetNextFragment picks the opposite fragment and sets Operator. That fragment's
			/// expression is then written from the current variable and Ratio. Finally each
			/// connection in the mechanism that touches the next fragment and still has an
			/// unwritten fragment continues the walk. Example: pinion 20 and gear 40 teeth give
			/// Ratio -2, so coming from first fragment AV_5 the second becomes AV_5/-2.
			/// </summary>
			internal override void UpdateVariables(AnimationFragmentData currentFragment, Document doc, char operatorChar)
			{
				if (currentFragment == null)
				{
					return;
				}

				base.UpdateVariables(currentFragment, doc, Operator);
				var nextFram = GetNextFragment(currentFragment);
				nextFram?.UpdateDocument(doc);
				nextFram?.UpdateVariable(Ratio, currentFragment?.Variable, Operator);
				_owner.Connections.ToList().FindAll(it => it.HasFragment(nextFram.FragmentId) 
								&& it.HasNotUpdatedVariables()).ForEach(it => it.UpdateVariables(nextFram, doc, Operator));
			}

			/// <summary>
			/// Registered data is reused when the fragment is already known, so a fragment shared
			/// with a shaft or another gear keeps one variable.
			/// </summary>
			protected override void AddFragment()
			{
				if (FirstFragment == null)
				{
					FirstFragment = FindByFragment3D(GetFragment(0, _exOper, _doc), _doc) ?? new AnimationFragmentData(0, _exOper, _doc, this);
				}
				if (SecondFragment == null)
				{
					SecondFragment = FindByFragment3D(GetFragment(1, _exOper, _doc), _doc) ?? new AnimationFragmentData(1, _exOper, _doc, this);
				}
			}

			/// <summary>
			/// Gear pairs use minus gear teeth over pinion teeth, e.g. 40 and 20 give -2. Worm
			/// pairs use the negated input ratio, shafts use ±1 by reversal, and joints and wheels
			/// use 1. Other types keep the current value.
			/// </summary>
			private void DefineRatio()
			{
				switch (_exOper?.ConstObject)
				{
					case SplineJoint _:
					case KeyJoint _:
						Ratio = 1;
						break;
					case GearPair gearPair:
						var pinionTeethNumber = (double)(int)gearPair.Parameters.PinionTeethNumber;
						var gearTeethNumber = (double)(int)gearPair.Parameters.GearTeethNumber;
						Ratio = -gearTeethNumber / pinionTeethNumber;
						break;
					case BevelGearPair bevelGearPair:
						var pinionTeethNumberBevel = (double)(int)bevelGearPair.Parameters.MainGearingInput.PinionTeethNumber;
						var gearTeethNumberBevel = (double)(int)bevelGearPair.Parameters.MainGearingInput.GearTeethNumber;
						Ratio = -gearTeethNumberBevel / pinionTeethNumberBevel;
						break;
					case WormGearPair wormGearPair:
						Ratio = -wormGearPair.Input.MainParamsInput.Ratio.Value;
						break;
					case ShaftOperation shaftOperation:
						Ratio = shaftOperation.Input.BindingInformation.IsReversed ? -1 : 1;
						break;
					case WheelOperation _:
						Ratio = 1;
						break;
				}
			}

			/// <summary>
			/// Coming from the first fragment, the second is reached by division; coming from the
			/// second, the first is reached by multiplication. Operator is stored for
			/// UpdateVariables, so this call must precede the variable write.
			/// </summary>
			internal override AnimationFragmentData SelectByFragmentId(ulong id)
			{
				if (FirstFragment.FragmentId == id)
				{
					Operator = SelectOperator(1);
					return SecondFragment;
				}
				if (SecondFragment.FragmentId == id)
				{
					Operator = SelectOperator(0);
					return FirstFragment;
				}
				return null;
			}

			public override AnimationFragmentData FindByFragmentId(ulong id)
			{
				if (FirstFragment.FragmentId == id)
				{
					return FirstFragment;
				}
				if (SecondFragment.FragmentId == id)
				{
					return SecondFragment;
				}
				return null;
			}

			internal AnimationFragmentData GetNextFragment(AnimationFragmentData currentFragment)
			{
				return SelectByFragmentId(currentFragment.FragmentId);
			}

			/// <summary>
			/// Same parent redirection as in AnimationFragmentData, without recording an owner id.
			/// </summary>
			internal Fragment3D GetFragment(int entity, ExternalOperation exOper, Document doc)
			{
				var exOperWih3DInfo = exOper;
				var inform = GearingAndJointHelper.GetParentInformationToBuild(exOperWih3DInfo, entity);
				if (inform != null)
				{
					var con = doc?.GetObjectById(inform.ParentProxyId) as ExternalOperation;
					if (con != null)
					{
						exOperWih3DInfo = con;
					}
				}
				return GearingAndJointHelper.GetFragment(exOperWih3DInfo, entity, doc);
			}

			internal override bool HasFragment(ulong id)
			{
				return FirstFragment.FragmentId == id || SecondFragment.FragmentId == id;
			}
		}

		/// <summary>
		/// Shaft or wheel with one fragment, plus the gearings and joints attached to that
		/// fragment.
		/// </summary>
		internal class AnimationSingleDetail : AnimationConnection
		{
			internal List<AnimationTwoParts> Connections = new List<AnimationTwoParts>();

			public AnimationSingleDetail(ExternalOperation exOper, Document doc) : base(exOper, doc)
			{
				AddFragment();
			}

			/// <summary>
			/// Duplicates are ignored by connection Id.
			/// </summary>
			internal void AddDependentConnection(AnimationTwoParts connection)
			{
				if (Connections.Exists(it => it.Id == connection.Id))
				{
					return;
				}
				Connections.Add(connection);
			}

			protected override void AddFragment()
			{
				// The fragment is taken from the shaft or wheel operation, and registered data is
				// reused when present.
				FirstFragment = FindByFragment3D(GetFragment(_exOper), _doc) ?? new AnimationFragmentData(0, _exOper, _doc, this);
			}

			/// <summary>
			/// The own fragment's expression is set equal to the incoming variable, then each
			/// dependent connection continues from this fragment. When called with its own
			/// fragment, as from Recalculate, UpdateVariable leaves the expression unchanged and
			/// only the propagation runs.
			/// </summary>
			internal override void UpdateVariables(AnimationFragmentData currentFragment, Document doc, char multiplier)
			{
				if (currentFragment == null)
				{
					return;
				}
				base.UpdateVariables(currentFragment, doc, multiplier);
				var operatorChar = SelectOperator(currentFragment.EntityNumber);

				FirstFragment.UpdateVariable(1, currentFragment.Variable, multiplier);
				Connections.Where(it => it != null).ToList().ForEach(it => it.UpdateVariables(FirstFragment, doc, operatorChar));
			}

			/// <summary>
			/// Returns null for any operation that is neither a shaft nor a wheel.
			/// </summary>
			private Fragment3D GetFragment(ExternalOperation exOper)
			{
				switch (exOper?.ConstObject)
				{
					case ShaftOperation shaftOperation:
						return shaftOperation.ShaftFragment.Value;
					case WheelOperation wheelOperation:
						return wheelOperation.WheelFragment.Value;
				}
				return null;
			}
		}
	}
}
