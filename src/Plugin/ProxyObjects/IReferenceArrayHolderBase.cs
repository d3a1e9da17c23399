/*
 * Index-based get and set of ModelObject values and references, plus the release of all
 * references.
 */
using TFlex.Model;

namespace TFlex.Gears.Plugin.ProxyObjects
{
	public interface IReferenceArrayHolderBase
	{
		ModelObject GetValueBase(int index);
		void SetValueBase(ModelObject val, int index);
		void SetReferenceBase(ModelObject obj, int index);
		void ReleaseReferences();
	}
}
