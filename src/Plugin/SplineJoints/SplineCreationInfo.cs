/*
 * Holds the state for creating a spline joint between a shaft part and a hub part. Entity number 0
 * is the shaft and 1 is the hub. For each side it keeps a parent record, a creation mode and a
 * native joint command record, plus copies of parents and native records kept for later deletion.
 * NativeJointCommandInformation identifies an operation inside a fragment document by GUIDs and a
 * relative path. It deletes that operation by opening the fragment document, trying the relative
 * path first and the fragment's link or file second.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.SplineJoints
{
	public class SplineCreationInfo
	{
		/// <summary>
		/// The first constructor argument is 0 for the shaft and 1 for the hub, matching the entity
		/// numbers that SetData and the lookup methods accept.
		/// </summary>
		public ParentInformation ShaftParent { set; get; } = new ParentInformation(0, 100);
		public ParentInformation HubParent { set; get; } = new ParentInformation(1, 100);
		public NativeJointCommandInformation NativeShaft { set; get; } = new NativeJointCommandInformation();
		public NativeJointCommandInformation NativeHub { set; get; } = new NativeJointCommandInformation();
		public ParentInformation ShaftParentToDelete { set; get; } = new ParentInformation(0, 100);
		public ParentInformation HubParentToDelete { set; get; } = new ParentInformation(1, 100);
		public List<NativeJointCommandInformation> NativesToDelete { set; get; } = new List<NativeJointCommandInformation>();
		private GearingCreationMode _shaft = GearingCreationMode.None;
		private GearingCreationMode _hub = GearingCreationMode.None;
		/// <summary>
		/// Setting None resets ShaftParent, so the selected parent is lost; any other mode leaves
		/// the parent untouched.
		/// </summary>
		public GearingCreationMode Shaft
		{
			set
			{
				_shaft = value;
				if (_shaft == GearingCreationMode.None)
					ShaftParent.Reset();
			}
			get { return _shaft; }
		}
		public GearingCreationMode Hub
		{
			set
			{
				_hub = value;
				if (_hub == GearingCreationMode.None)
					HubParent.Reset();
			}
			get { return _hub; }
		}

		/// <summary>
		/// Parents and native records are copied into the existing objects. NativesToDelete is
		/// replaced by a list of fresh copies, so the two instances share no entries. Shaft and Hub
		/// are assigned last: if the other side's mode is None, the setter resets the parent that
		/// was just copied.
		/// </summary>
		public void Assign(SplineCreationInfo other)
		{
			ShaftParent.Assign(other.ShaftParent);
			HubParent.Assign(other.HubParent);
			NativeShaft.Assign(other.NativeShaft);
			NativeHub.Assign(other.NativeHub);
			ShaftParentToDelete.Assign(other.ShaftParentToDelete);
			HubParentToDelete.Assign(other.HubParentToDelete);
			NativesToDelete = other.NativesToDelete.Select(it => it.Copy()).ToList();
			Shaft = other.Shaft;
			Hub = other.Hub;
		}

		/// <summary>
		/// The two parents are found by proxy id. A side is skipped when assembly is null or the
		/// object is missing or is not a ShaftOperation.
		/// </summary>
		internal void UpdateReferences(Document assembly)
		{
			var geardParentId = ShaftParent.ParentProxyId;
			var gearingParentId = HubParent.ParentProxyId;
			var geardParent = assembly?.GetObjectById(geardParentId) as ExternalOperation;
			var gearingParent = assembly?.GetObjectById(gearingParentId) as ExternalOperation;
			(geardParent?.ConstObject as ShaftOperation)?.UpdateReferences(assembly);
			(gearingParent?.ConstObject as ShaftOperation)?.UpdateReferences(assembly);
		}

		/// <summary>
		/// Any entity number other than 0 or 1 returns false and changes nothing.
		/// </summary>
		public bool SetData(ExternalOperation exOper, int entityNumber)
		{
			if (entityNumber == 0) return ShaftParent.SetData(exOper);
			if (entityNumber == 1) return HubParent.SetData(exOper);
			return false;
		}

		/// <summary>
		/// Unknown entity numbers give null, so callers must check the result.
		/// </summary>
		internal ParentInformation GetParentInformationByEntityNumber(int entityNumber)
		{
			if (entityNumber == 0) return ShaftParent;
			if (entityNumber == 1) return HubParent;
			return null;
		}

		internal ParentInformation GetParentInformationToDeleteByEntityNumber(int entityNumber)
		{
			if (entityNumber == 0) return ShaftParentToDelete;
			if (entityNumber == 1) return HubParentToDelete;
			return null;
		}

		/// <summary>
		/// The copy is queued before the reset so the removed command's identifiers stay available
		/// for deletion. Removing entity 0 twice queues a second, empty copy.
		/// </summary>
		internal void RemoveNativeInformation(int entity)
		{
			if (entity == 0)
			{
				NativesToDelete.Add(NativeShaft.Copy());
				NativeShaft.Reset();
			}
			if (entity == 1)
			{
				NativesToDelete.Add(NativeHub.Copy());
				NativeHub.Reset();
			}
		}

		/// <summary>
		/// A Subcommand mode becomes OnPluginDetail only when isSubcommand is true; with false
		/// nothing changes.
		/// </summary>
		internal void UpdateIfSubcommand(bool isSubcommand)
		{
			if (isSubcommand && Hub == GearingCreationMode.Subcommand)
				Hub = GearingCreationMode.OnPluginDetail;
			if (isSubcommand && Shaft == GearingCreationMode.Subcommand)
				Shaft = GearingCreationMode.OnPluginDetail;
		}
		/// <summary>
		/// Keeps only the chosen side: Shaft clears the hub mode and Hub clears the shaft mode.
		/// Through the None setter, this also resets the cleared side's parent.
		/// </summary>
		internal void UpdateByPartConnection(PartOfConnection partConnection)
		{
			if (partConnection == PartOfConnection.Shaft)
				Hub = GearingCreationMode.None;
			else if (partConnection == PartOfConnection.Hub)
				Shaft = GearingCreationMode.None;
		}

		/// <summary>
		/// The shaft's base LCS is requested with -1, while the hub uses its SelectedId. Both are
		/// compared along the X axis. doc must not be null.
		/// </summary>
		internal bool? AreParentModelsReversed(Document doc)
		{
			var shaftParentObj = doc.GetObjectById(ShaftParent.ParentProxyId) as ExternalOperation;
			var hubParentObj = doc.GetObjectById(HubParent.ParentProxyId) as ExternalOperation;
			var shaftBaseLCS = GearingAndJointHelper.GetBaseLCS(-1, shaftParentObj);
			var hubBaseLCS = GearingAndJointHelper.GetBaseLCS(HubParent.SelectedId, hubParentObj);
			return GearingAndJointHelper.IsGearReversed(shaftBaseLCS, LeadingAxis.X, hubBaseLCS, LeadingAxis.X, true);
		}
	}

	public class NativeJointCommandInformation
	{
		public string FragmentGuid { set; get; } = "";
		public string OperationGuid { set; get; } = "";
		public string FragmentRelativePath { set; get; } = "";
		public ShaftBindingTopolIdentifiers TopolIdentifiers { set; get; } = new ShaftBindingTopolIdentifiers();
		/// <summary>
		/// All three strings and the topology identifiers must be set, so a record just after Reset
		/// reports false.
		/// </summary>
		public bool HasOperation() => !string.IsNullOrEmpty(FragmentGuid) && !string.IsNullOrEmpty(OperationGuid) && !string.IsNullOrEmpty(FragmentRelativePath) && !TopolIdentifiers.IsEmpty();
		public NativeJointCommandInformation()
		{

		}
		public NativeJointCommandInformation(NativeJointCommandInformation other) => Assign(other);
		public void Assign(NativeJointCommandInformation other)
		{
			OperationGuid = other.OperationGuid;
			FragmentGuid = other.FragmentGuid;
			FragmentRelativePath = other.FragmentRelativePath;
			TopolIdentifiers.Assign(other.TopolIdentifiers);
		}
		public NativeJointCommandInformation Copy() => new NativeJointCommandInformation(this);

		public void Reset()
		{
			OperationGuid = string.Empty;
			FragmentGuid = string.Empty;
			FragmentRelativePath = string.Empty;
			// The identifiers are replaced with a new empty object rather than cleared in place.
			TopolIdentifiers = new ShaftBindingTopolIdentifiers();
		}

		public Fragment3D FindFragment(Document doc)
		{
			return doc.GetObjectByAttribute<Fragment3D>(FragmentGuid);
		}

		private bool DeleteOperationByRelativePath(Document assembly)
		{
			var deleted = false;
			// The fragment path is built by joining the assembly's FilePath with
			// FragmentRelativePath.
			var fragDoc = Application.OpenDocument(Path.Combine(assembly.FilePath, FragmentRelativePath), false, false);
			if (fragDoc == null)
				return false;
			var operation = fragDoc?.GetObjectByAttribute<Operation>(OperationGuid);
			if (operation == null)
				return false;
			// The deletion runs inside a change block. The document is then saved, its non-actual
			// links are refreshed and it is closed.
			fragDoc.BeginChanges("DeleteOPeration");
			deleted = true;
			TFlexUtils.DeleteFromDocument(fragDoc, new Operation[] { operation }, new DeleteOptions() { Silent = true });
			fragDoc.EndChanges();
			if (deleted) fragDoc.Save();
			fragDoc.FileLinks.RefreshNonActual();
			fragDoc.Close();
			return deleted;
		}

		private bool DeleteOperationByFragment(Fragment3D fragment)
		{
			if (fragment == null)
				return false;
			var deleted = false;
			var filePath = fragment.FullFilePath;
			var link = fragment.FileLink;
			var fragDoc = link != null ? Application.OpenDocument(link, false, false) : Application.OpenDocument(filePath, false, false);
			if (fragDoc == null)
				return false;
			var operation = fragDoc.GetObjectByAttribute<Operation>(OperationGuid);
			if (operation == null)
				return false;
			fragDoc.BeginChanges("DeleteOPeration");
			deleted = true;
			// Unlike the relative-path variant, this passes Exclude when the operation is not top
			// level.
			TFlexUtils.DeleteFromDocument(fragDoc, new Operation[] { operation }, new DeleteOptions() { Silent = true, Exclude = !operation.TopLevel });
			fragDoc.EndChanges();
			if (deleted) fragDoc.Save();
			fragDoc.FileLinks.RefreshNonActual();
			fragDoc.Close();
			return true;
		}

		/// <summary>
		/// The relative path is tried first. Only when it fails does the code fall back to the
		/// given fragment, or to one found in the assembly by FragmentGuid. The fallback's result
		/// is not reported.
		/// </summary>
		public void DeleteOperation(Document assembly, Fragment3D fragment)
		{
			if (DeleteOperationByRelativePath(assembly))
				return;

			fragment = fragment ?? assembly?.GetObjectByAttribute<Fragment3D>(FragmentGuid);
			DeleteOperationByFragment(fragment);
		}
	}
}
