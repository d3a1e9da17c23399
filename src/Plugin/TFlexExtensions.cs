using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;

namespace TFlex.Gears.Plugin
{
	internal static partial class TFlexExtensions
	{
		#region PropertiesWindow

		/// <summary>
		/// Wraps the control in its own form so it shows as a tab of the properties window; the id
		/// identifies that tab.
		/// </summary>
		public static void AppendTab(this PropertiesWindow window, string id, BaseControl control, string title, bool hasFloatingWindow = false,
			bool stretchHeight = false)
		{
			ControlsWindowForm controlsWindow = new ControlsWindowForm(id)
			{
				Caption = title,
				SupportsFloatingWindow = hasFloatingWindow,
				IsStretchHeight = stretchHeight
			};
			controlsWindow.Controls.Add(control);
			window.AppendBaseForm(controlsWindow);
		}

		#endregion

		public static void ModifyPointByDocUnits(this Point3D point, Document doc)
		{
			// Scales model coordinates by the document's linear unit factor; with a factor of 10,
			// the point (1, 2, 3) becomes (10, 20, 30).
			double k = doc.Properties.LinearUnit.CoefficientToBase;
			point.X *= k;
			point.Y *= k;
			point.Z *= k;
		}

		// ReSharper disable once InconsistentNaming
		private const double Precision = 0.999;

		// ReSharper disable once InconsistentNaming
		private const int PageForScaleParentType = 6599;

		/// <summary>
		/// Same wrapping as the properties-window overload, but the tab becomes a page of a modal
		/// dialog and has no id.
		/// </summary>
		public static void AppendTab(this ModalDialog dialog, BaseControl control, string tabName)
		{
			ControlsWindowForm controlsWindow = new ControlsWindowForm
			{
				Caption = tabName
			};
			controlsWindow.Controls.Add(control);
			dialog.Pages.Add(new ModalDialogPage(controlsWindow));
		}


		/// <summary>
		/// Compares each coordinate with DoublesAreEqual so that rounding noise does not split
		/// points that are the same.
		/// </summary>
		public static bool Equal(this BasePoint3D p1, BasePoint3D p2)
		{
			return (p1.X.DoublesAreEqual(p2.X) && p1.Y.DoublesAreEqual(p2.Y) && p1.Z.DoublesAreEqual(p2.Z));
		}

		/// <summary>
		/// Finds point where two axes intersets 
		/// </summary>
		/// <param name="first">First axis</param>
		/// <param name="second">Second axis</param>
		/// <returns>Point of intersection,null if no such point exists</returns>
		public static Point3D RayIntersection(this Axis first, Axis second)
		{
			// A missing axis means no intersection, so null is returned instead of an exception
			// being thrown.
			if (first == null || second == null)
				return null;

			Point3D center = first.LineIntersection(second);

			if (center != null)
			{
				//Pointe intersection equal position of axis - means they are the same axis and any point is valid
				if (Equal(center, first.Origin) || Equal(center, second.Origin))
				{
					return center;
				}

				// Treats each axis as a ray from its origin: the point counts only if it lies
				// ahead of both origins, not behind either.
				Direction guessDirectionFirst = (center - first.Origin).NormalizedVector();
				Direction guessDirectionSecond = (center - second.Origin).NormalizedVector();

				// A dot product above 0.999 means the direction to the point is almost the same as
				// the axis direction, which allows small numeric error.
				if (guessDirectionFirst * first.Direction > Precision && guessDirectionSecond * second.Direction > Precision)
					return center;
			}
			return null;
		}

		public static T GetObjectByAttribute<T>(this Document document, string attribute) where T : ModelObject
		{
			// Returns the first object of type T that has the attribute, or null when the document
			// is null or nothing matches.
			return (document?.GetObjects().FirstOrDefault(obj => obj is T && obj.GetAttributes().HaveAttribute(attribute)) as T);
		}

		/// <summary>
		/// Starts the search at suffix 1, so the first free name is prefix1, prefix2, and so on.
		/// </summary>
		public static string GetAvailableObjectName(this Document document, string prefix)
		{
			int index = 1;
			return GetAvailableObjectName(document, prefix, ref index);
		}

		/// <summary>
		/// On return, index holds the suffix that was found free, so a caller can continue the
		/// search from there.
		/// </summary>
		public static string GetAvailableObjectName(this Document document, string prefix, ref int index)
		{
			string first = $"{prefix}{index}";
			if (document == null)
				return first;
			// The search stops at one million; if every name is taken, the name with the starting
			// index is returned even though it is in use.
			while (index < 1000000)
			{
				string second = $"{prefix}{index}";
				if (document.GetObjectByName(second) == null)
					return second;
				index++;
			}
			return first;
		}

		public static double GetAngle(this BaseDirection direction, BaseDirection other)
		{
			// Divides by the product of the magnitudes, so the inputs need not be unit vectors.
			double mag = direction.Magnitude * other.Magnitude;
			// Clamping keeps rounding error from pushing the cosine past 1 in magnitude, where
			// Acos would return NaN. The result is in radians, from 0 to pi.
			return Math.Acos((direction * other / mag).Clamp(-1, 1));
		}

		/// <summary>
		/// Gives a signed angle: it is negative when the cross product of the two directions points
		/// away from the normal.
		/// </summary>
		public static double GetAngle(this BaseDirection direction, BaseDirection other, BaseDirection normal)
		{
			double angle = GetAngle(direction, other);
			Direction cross = direction.CrossProduct(other).NormalizedVector();
			if (normal * cross < 0.0)
				angle = -angle;
			return angle;
		}

		/// <summary>
		/// Returns page with drawing views for scale.
		/// Prefers the parent page of the scale parent type; otherwise returns the first parent page,
		/// or the projection's own page if it has no parent pages.
		/// </summary>
		/// <param name="projection">The projection.</param>
		/// <returns></returns>
		public static Page GetDrawingViewPage(this Projection projection)
		{
			// Only parent links that point to a Page are considered.
			IEnumerable<ParentObject> pagesList = projection.Parents.Where(parent => parent.Object is Page);

			if (!pagesList.Any())
				return projection.Page; // Return original page. Its not the right page for scale, but it seems it the only one possible.

			//Choose option from page ids
			ParentObject pageForScaleParent = pagesList.FirstOrDefault(parent => parent.Type == PageForScaleParentType)
											  ?? pagesList.First();
			// The link of type 6599 is preferred; otherwise the first page parent is used.
			return pageForScaleParent?.Object as Page;
		}
	}
}
