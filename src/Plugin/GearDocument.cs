/*
 * Opens a gear fragment prototype and applies a list of element changers to it in one change
 * block. It returns the changed document still open, or null after showing an error.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	internal class GearDocument
	{
		private readonly PrototypePath _prototypePath;
		private readonly IEnumerable<IElementChanger> _elementsChangers;

		public GearDocument(PrototypePath prototypePath, params IElementChanger[] elementsChangers)
		{
			_prototypePath = prototypePath;
			_elementsChangers = elementsChangers;
		}

		internal Document Edit(GearData gearData)
		{
			return DefineGear(gearData);
		}

		private Document DefineGear(GearData gearData)
		{
			// Null data returns null without opening any file.
			if (gearData == null)
				return null;

			Document document = null;
			// A file link, when set, is opened in preference to the plain path.
			if (_prototypePath.FileLink != null)
				document = Application.OpenDocument(_prototypePath.FileLink, false);
			else
				document = Application.OpenDocument(_prototypePath.Path, false);

			if (document == null)
			{
				AlertUtils.ShowError(TFlex.Gears.Plugin.Properties.Resources.IDS_NotOpenDocumentMsg + ": " + _prototypePath.Path);
				return null;
			}

			// The front workplane page is only checked for existence; without it nothing is
			// changed.
			var page = GetPageByName(document, Constants.frontWorkplanePageName);
			if (page != null)
			{
				try
				{
					document.BeginChanges("");
					bool validationResult = true;
					foreach (var changer in _elementsChangers)
					{
						// Changers run in order, and the loop stops at the first one that fails,
						// skipping the rest.
						validationResult &= changer.SetElements(document, gearData);
						if (validationResult == false)
							break;
					}

					if (validationResult)
					{
						// If any changer affects 3D, a full regeneration is done; otherwise a
						// partial one runs and EndChanges is called with both flags false.
						if (_elementsChangers.Where(e => e.Changes3D()).Any())
						{
							document.Regenerate(new RegenerateOptions { Projections = false, Full = true, UpdateAllLinks = false });
							document.EndChanges();
						}
						else
						{
							document.Regenerate(new RegenerateOptions { Projections = false, Full = false, UpdateAllLinks = false });
							document.EndChanges(false, false);
						}
						return document;
					}
					// A validation failure or an exception cancels the changes, and null is
					// returned instead of the document.
					document.CancelChanges();
					AlertUtils.ShowError(TFlex.Gears.Plugin.Properties.Resources.IDS_NotDefineObjsParamsMsg);
				}
				catch (System.Exception e)
				{
					document.CancelChanges();
					AlertUtils.ShowError(e.ToString());
				}
			}
			else
				AlertUtils.ShowError(TFlex.Gears.Plugin.Properties.Resources.IDS_NotFoundPageMsg + " : " + Constants.frontWorkplanePageName);

			return null;
		}


		private static TFlex.Model.Page GetPageByName(TFlex.Model.Document document, string pageName)
		{
			return document.GetPages().Where(page => page.Name == pageName).FirstOrDefault();
		}
	}
}
