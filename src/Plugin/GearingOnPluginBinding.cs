/*
 * Records which parents the pinion (entity 0) and the gear (entity 1) of a gearing are tied to,
 * plus a second pair kept only in memory for deletion. The internal constructor chooses the second
 * ParentInformation value from the gearing type. The two lookup methods route entity numbers 0 and
 * 1 to the pinion and gear entries. The Set methods hand one operation to both parents, and
 * UpdateReferences resolves each parent's ParentProxyId in the assembly and refreshes any shaft
 * operation found there.
 */
using System.Xml.Serialization;

using TFlex.Gears.Plugin.SplineJoints;

using Drawing = TFlex.Drawing;

namespace TFlex.Gears.Plugin
{
    public class GearingOnPluginBinding
    {
		public GearingOnPluginBinding() { }
		/// <summary>
		/// Pinion entries always take first value 0 and gear entries take 1. The second value is 1
		/// for Gearing, 4 for BevelGearing and 5 for WormGearing, so WormGearing gives (0,5) and
		/// (1,5). Any other type keeps the (0,1) and (1,1) defaults from the initializers.
		/// </summary>
		internal GearingOnPluginBinding( TFProxyObjectsId gearingType )
		{
			switch ( gearingType )
			{
				case TFProxyObjectsId.Gearing:
					PinionParent = new ParentInformation( 0, 1 );
					GearParent = new ParentInformation( 1, 1 );

                    PinionParentToDelete = new ParentInformation( 0, 1 );
                    GearParentToDelete = new ParentInformation( 1, 1 );
                    break;

				case TFProxyObjectsId.BevelGearing:
					PinionParent = new ParentInformation( 0, 4 );
					GearParent = new ParentInformation( 1, 4 );

                    PinionParentToDelete = new ParentInformation( 0, 4 );
                    GearParentToDelete = new ParentInformation( 1, 4 );
                    break;

				case TFProxyObjectsId.WormGearing:
					PinionParent = new ParentInformation( 0, 5 );
					GearParent = new ParentInformation( 1, 5 );

                    PinionParentToDelete = new ParentInformation( 0, 5 );
                    GearParentToDelete = new ParentInformation( 1, 5 );
                    break;
			}
		}

		public ParentInformation PinionParent { get; set; } = new ParentInformation( 0, 1 );
		public ParentInformation GearParent { get; set; } = new ParentInformation( 1, 1 );

        /// <summary>
        /// XmlIgnore keeps this pair out of the XML. A deserialized object therefore has the (0,1)
        /// and (1,1) defaults here, whatever gearing type it was created for.
        /// </summary>
        [XmlIgnore]
        public ParentInformation PinionParentToDelete { get; set; } = new ParentInformation( 0, 1 );

        [XmlIgnore]
        public ParentInformation GearParentToDelete { get; set; } = new ParentInformation( 1, 1 );

        /// <summary>
        /// Any entity number other than 0 or 1 returns null, so callers must check the result.
        /// </summary>
        internal ParentInformation GetParentInformationByEntityNumber( int entityNumber )
        {
			switch ( entityNumber )
			{
				case 0:
					return PinionParent;
				case 1:
					return GearParent;
			}
			
			return null;
        }

        internal ParentInformation GetParentInformationToDeleteByEntityNumber( int entityNumber )
        {
			switch ( entityNumber )
			{
				case 0:
					return PinionParentToDelete;
				case 1:
					return GearParentToDelete;
			}

			return null;
        }

		internal void SetGearingProxyId( TFlex.Model.Model3D.ExternalOperation gearing )
		{
			// A null operation leaves both parents unchanged.
			if ( gearing == null )
				return;

			PinionParent.SetJointProxyId( gearing );
			GearParent.SetJointProxyId( gearing );
		}

		internal void SetParentProxyId( TFlex.Model.Model3D.ExternalOperation ownerOper )
		{
			if ( ownerOper == null )
				return;

			PinionParent.SetOwnerProxyId( ownerOper );
			GearParent.SetOwnerProxyId( ownerOper );
		}

		/// <summary>
		/// Calls Assign on this object's own four instances instead of replacing them, so the
		/// property references stay the same. A null other throws.
		/// </summary>
		public void Assign( GearingOnPluginBinding other )
		{
			PinionParent.Assign( other.PinionParent );
			GearParent.Assign( other.GearParent );

			PinionParentToDelete.Assign( other.PinionParentToDelete );
			GearParentToDelete.Assign( other.GearParentToDelete );
		}

		internal void UpdateReferences( TFlex.Model.Document assembly )
        {
			// With a null assembly, both lookups yield null and nothing is updated. A parent whose
			// object is not an ExternalOperation with a ShaftOperation ConstObject is skipped. The
			// gear is refreshed before the pinion.
			var gearParent = assembly?.GetObjectById( GearParent.ParentProxyId ) as TFlex.Model.Model3D.ExternalOperation;
			var pinionParent = assembly?.GetObjectById( PinionParent.ParentProxyId ) as TFlex.Model.Model3D.ExternalOperation;

			if ( gearParent?.ConstObject is ProxyObjects.ShaftOperation so ) so.UpdateReferences( assembly );
			if ( pinionParent?.ConstObject is ProxyObjects.ShaftOperation po ) po.UpdateReferences( assembly );
		}
	}
}
