/*
 * Creates point coordinate systems in a shaft document and records each one with its X offset.
 * AddPoint gets a new point from CreateLCSInFragment, then moves it by the shift that
 * CalculateShift derives from the dialog's binding choice and distance. Each placed point is
 * appended to PointLCS. Assign copies the dialog state and the point list from another container.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.ProxyObjects
{
	public class CreatedLCSContainer
	{
		private readonly Document assemblyDocument;
		private readonly ulong ShaftFragmentId;
		public List<PointLCSOnShaft> PointLCS { get; set; } = new List<PointLCSOnShaft>();
		public BindingOptions EdgeSelectionInDialog { get; set; }
		
		public DoubleDefaultUnitParameter CurrentNumberInDialog { get; 
			set; } = new DoubleDefaultUnitParameter(0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

		public CreatedLCSContainer() { }
		public CreatedLCSContainer(Document shaftDoc, ulong shaftFragmentId) 
		{
			assemblyDocument = shaftDoc;
			ShaftFragmentId = shaftFragmentId;	
		}
		/// <summary>
		/// The X offset is applied as a base translation, and the same value is stored with the
		/// point's id.
		/// </summary>
		public void AddPoint(ShaftStepInput step, Document shaftDoc) 
		{
			shaftDoc?.BeginChanges("CreateLCSInShaft");
			ulong lcsid = CreateLCSInFragment(shaftDoc);

			var lcsPoint = shaftDoc.GetObjectById((ObjectId)lcsid) as PointsLCS;
			lcsPoint.ExternalType = LcsExternalType.Other;
			TransformationGroup transfGroup = lcsPoint.Transformations.AddBaseTransfGroup();

			double xShift = CalculateShift(EdgeSelectionInDialog, step, CurrentNumberInDialog.Value);

			Transformations firstMove = new Transformations
			{
				XAxisTranslation = xShift
			};

			transfGroup.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, firstMove);
			PointLCSOnShaft lcs = new PointLCSOnShaft((ulong)lcsPoint.ObjectId, xShift);
			PointLCS.Add(lcs);
			shaftDoc?.EndChanges();
		}

		/// <summary>
		/// Adds a point coordinate system, fully regenerates the document including product
		/// structures, and returns the point's id.
		/// </summary>
		public ulong CreateLCSInFragment(Document shaftDoc) 
		{
			shaftDoc?.BeginChanges("CreateLCSInShaft");
			PointsLCS lcs = new PointsLCS(shaftDoc);
			RegenerateOptions opt = new RegenerateOptions { UpdateProductStructures = true, Full = true };
			shaftDoc.Regenerate(opt);
			shaftDoc?.EndChanges();

			return (ulong)lcs.ObjectId;
		}
		public void Assign(CreatedLCSContainer other) {
			// A new list is built, so later adds here leave the other container's list unchanged.
			PointLCS = new List<PointLCSOnShaft>(other.PointLCS);
			CurrentNumberInDialog.Load((double)other.CurrentNumberInDialog);
			EdgeSelectionInDialog = other.EdgeSelectionInDialog;
		}
		
		/// <summary>
		/// The offset counts from the step's start: the left edge adds nothing, the right edge adds
		/// the full length, and the center adds half. For example, start 20, length 40 and shift 5
		/// give 25, 65 or 45. Any other option returns 0.
		/// </summary>
		public double CalculateShift(BindingOptions select, ShaftStepInput step, double shift) 
		{
			double xShift = 0;

			switch (select) 
			{
				case BindingOptions.ToLeftEdge:
					xShift = step.Body.StartCoordinate + shift;
					break;
				case BindingOptions.ToRightEdge:
					xShift = step.Body.StartCoordinate + (double)step.Body.Length + shift;
					break;
				case BindingOptions.ToCenter:
					xShift = step.Body.StartCoordinate + ((double)step.Body.Length / 2) + shift;
					break;
			}
			return xShift;
		}
	}
}
