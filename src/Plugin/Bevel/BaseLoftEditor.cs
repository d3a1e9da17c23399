/*
 * Rewrites the sections and match points of an existing loft operation so that they follow the
 * point segments held in Sections. Run finds the loft by attribute, or failing that by name, then
 * sets its tolerance and turns off section auto-reverse. It then queues generated nodes from
 * earlier runs and rebuilds each section. Sections whose single element is a wire profile over a
 * pipe path are edited in place, and new path and profile pairs are created for the rest.
 * Subclasses supply match points through GetMatchGroups. Objects queued in ObjectsToDelete are
 * only collected here, and the caller has to delete them.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BaseLoftEditor
	{
		/// <summary>
		/// A run of points that becomes one segment of a pipe path; EditProfilePath passes its
		/// Points together with ProfileSectionDegree.
		/// </summary>
		internal class Segment
		{
			public List<Point3D> Points { get; set; } = new List<Point3D>();

			public Segment()
			{
			}

			public Segment(List<Point3D> points)
			{
				Points = points;
			}
		}

		/// <summary>
		/// One loft section: its segments, in list order, become the consecutive segments of one
		/// pipe path.
		/// </summary>
		internal class Section
		{
			public List<Segment> Segments { get; set; } = new List<Segment>();
		}

		/// <summary>
		/// The path and wire profile behind one loft section, kept at the same index as the
		/// matching entry in Sections.
		/// </summary>
		protected class LoftSectionElements
		{
			public PipePath3D Path { get; set; }
			public WireGeometryProfile Profile { get; set; }
		}

		/// <summary>
		/// Points that AddLoftMatches turns into coordinate nodes of one loft match, in item order.
		/// </summary>
		protected class MatchGroup
		{
			public List<Point3D> Items { get; set; } = new List<Point3D>();
		}

		/// <summary>
		/// Имя операции лофт для зуба
		/// </summary>
		internal static readonly string BevelLoftOperationName = "ToothPath";

		internal static readonly string BevelToothPathAttrName = "LorroRexBevelToothPath";
		/// <summary>
		/// Flags every node, path and profile created here, so that the next run can find them and
		/// queue them for deletion.
		/// </summary>
		protected virtual string GeneratedAttribName => "LorroRexBevelToothElement";
		public virtual string LoftOperName => BevelLoftOperationName;
		public virtual string LoftOperAtrName => BevelToothPathAttrName;

		public int? ProfileSectionDegree { get; set; }
		protected Document Document { get; }
		/// <summary>
		/// Stale generated objects are collected here but never deleted by this class.
		/// </summary>
		public List<ModelObject> ObjectsToDelete { get; } = new List<ModelObject>();
		public List<Section> Sections { get; set; } = new List<Section>();
		public double LoftPrecision { get; set; } = 0.000001;

		protected BaseLoftEditor(Document document)
		{
			Document = document;
		}

		/// <summary>
		/// Returns false when there are no sections, no loft is found or its parameters cannot be
		/// set; CreateProfiles itself always reports success.
		/// </summary>
		internal bool Run()
		{
			if (Sections.Count == 0)
			{
				return false;
			}
			var loft = FindLoftOperation();
			if (loft == null)
			{
				return false;
			}
			if (!EditLoftOperParameters(loft))
			{
				return false;
			}
			// Runs before any new nodes are created, so only match points from earlier runs are
			// queued and the fresh ones made in AddLoftMatches survive.
			MarkOldLoftMatchNodesForDeletion();
			if (!CreateProfiles(loft))
			{
				return false;
			}

			return true;
		}

		private void MarkOldLoftMatchNodesForDeletion()
		{
			ObjectsToDelete.AddRange(Document.GetNodes3D().Where((n) => IsGeneratedObject(n)).ToList());
		}

		protected void MarkGeneratedObjectByAttr(Object3D node3D)
		{
			node3D.GetAttributes().SetTextAttribute(GeneratedAttribName, "1");
		}
		protected bool IsGeneratedObject(ModelObject modelObject)
		{
			return modelObject.GetAttributes().HaveAttribute(GeneratedAttribName);
		}

		protected LoftOperation FindLoftOperation()
		{
			// The attribute lookup takes precedence; the operation name is only a fallback.
			var it = Document.GetObjectByAttribute<LoftOperation>(LoftOperAtrName);
			if (it != null)
			{
				return it;
			}
			return Document.GetObjectByName(LoftOperName) as LoftOperation;
		}

		protected virtual bool EditLoftOperParameters(LoftOperation loft)
		{
			if (loft == null)
			{
				return false;
			}

			loft.SectionAutoReverse = false;
			loft.Tolerance = new Parameter(LoftPrecision);

			return true;
		}

		private bool CreateProfiles(LoftOperation loft)
		{
			// Going backwards, every match is emptied and all but match 0 are removed, so
			// AddLoftMatches starts from one empty match. The inner loop removes index 0 once per
			// element, which empties the match whatever the order.
			for (int i = loft.CountMatches() - 1; i >= 0; i--)
			{
				var match = loft.GetMatch(i);
				if (match != null)
				{
					for (int j = match.CountElements() - 1; j >= 0; j--)
					{
						match.RemoveElement(0);
					}
					if (i != 0)
					{
						loft.RemoveMatch(i);
					}
				}
			}

			// Trimming first leaves only sections that can line up with Sections by index; for
			// example, 5 loft sections and 3 inputs leave sections 0 to 2.
			RemoveExcessLoftSections(loft);
			var loftSectionElements = PrepareLoftElements(loft);

			var countExistSections = loft.CountSections();
			for (var i = 0; i < countExistSections; i++)
			{
				var section = loft.GetSection(i);
				// A section is reused only if its single element belongs to the very profile
				// prepared at this index. The first mismatch removes that section and all later
				// ones. For example, if sections 0 and 1 match and section 2 does not,
				// countExistSections becomes 2 and inputs 2 onward are appended in order.
				if (section.CountElements() != 1 ||
					!ReferenceEquals(((TFlex.Model.Model3D.Geometry.Geometry)section.GetElement(0)).Owner, loftSectionElements[i].Profile))
				{
					for (var k = countExistSections - 1; k >= i; k--)
					{
						loft.RemoveSection(k);
					}
					countExistSections = i;
					break;
				}
			}
			// Only sections the loft lacks are appended; existing ones up to the first section
			// that could not be reused were edited in place by PrepareLoftElements.
			for (var i = countExistSections; i < Sections.Count; i++)
			{
				loft.AddSection(((Profile)loftSectionElements[i].Profile).Geometry.Sheet);
			}

			AddLoftMatches(loft);

			return true;
		}

		private void AddLoftMatches(LoftOperation loftOperation)
		{
			var matchGroups = GetMatchGroups().ToList();
			if (matchGroups.Count == 0)
			{
				return;
			}
			// Adds matches until there is one per group; after CreateProfiles leaves one match,
			// two groups add one more.
			for (var i = loftOperation.CountMatches(); i < matchGroups.Count; i++)
			{
				loftOperation.AddMatch();
			}

			var matchItemIndex = -1;
			foreach (var matchGroup in matchGroups)
			{
				matchItemIndex++;
				var match = loftOperation.GetMatch(matchItemIndex);
				if (match == null) continue;
				var pointIndex = -1;
				foreach (var point in matchGroup.Items)
				{
					pointIndex++;
					// Each point becomes a new coordinate node marked as generated, so that a
					// later run queues it for deletion.
					var node = new CoordinateNode3D(Document)
					{
						X = point.X,
						Y = point.Y,
						Z = point.Z,
					};
					MarkGeneratedObjectByAttr(node);
					var nodePoint = new LoftOperation.NodePoint(node);
					match.AddElement(pointIndex, nodePoint);
				}
			}
		}

		private void RemoveExcessLoftSections(LoftOperation loft)
		{
			var sectionsCount = Sections.Count;
			// From the last section down to index Sections.Count, each section is removed; a
			// single-profile section also has its profile and pipe path queued, but only if they
			// carry the generated attribute.
			for (var i = loft.CountSections() - 1; i >= sectionsCount; i--)
			{
				var section = loft.GetSection(i);
				if (section.CountElements() == 1 &&
					(((TFlex.Model.Model3D.Geometry.Geometry)section.GetElement(0)).Owner is WireGeometryProfile profile))
				{
					if (IsGeneratedObject(profile))
					{
						ObjectsToDelete.Add(profile);
					}
					if (profile.Path is PipePath3D path && IsGeneratedObject(profile))
					{
						ObjectsToDelete.Add(path);
					}
				}
				loft.RemoveSection(i);
			}
		}

		private List<LoftSectionElements> PrepareLoftElements(LoftOperation loft)
		{
			var loftSectionsCount = loft.CountSections();
			var loftSectionElementsList = new List<LoftSectionElements>();
			// Below the loft's section count the existing section is tried first, and if that
			// fails a new pair is created, so the list holds exactly one entry per input section
			// at the same index.
			for (var i = 0; i < Sections.Count; i++)
			{
				var sectionInput = Sections[i];
				var elements = new LoftSectionElements();
				if (i < loftSectionsCount)
				{
					var cond = EditExistingSection(loft, i, elements, sectionInput, loftSectionElementsList);
					if (cond)
					{
						continue;
					}
				}
				var path = new PipePath3D(Document);
				MarkGeneratedObjectByAttr(path);
				EditProfilePath(path, sectionInput);
				var profile = new WireGeometryProfile(Document)
				{
					Path = path
				};
				MarkGeneratedObjectByAttr(profile);
				elements.Path = path;
				elements.Profile = profile;
				loftSectionElementsList.Add(elements);
			}
			return loftSectionElementsList;
		}

		private bool EditExistingSection(LoftOperation loft, int i, LoftSectionElements elements, Section sectionInput,
			List<LoftSectionElements> loftSectionElementsList)
		{
			var section = loft.GetSection(i);
			// Reverse is cleared even when the section is then rejected and replaced.
			section.Reverse = false;
			if (section.CountElements() != 1)
			{
				return false;
			}
			var profile = ((TFlex.Model.Model3D.Geometry.Geometry)section.GetElement(0)).Owner as WireGeometryProfile;
			if (profile == null)
			{
				return false;
			}
			var path = profile.Path as PipePath3D;
			if (path == null)
			{
				return false;
			}
			elements.Path = path;
			EditProfilePath(path, sectionInput);
			elements.Profile = profile;
			loftSectionElementsList.Add(elements);
			return true;
		}

		/// <summary>
		/// Returns false when the resize does not yield one segment per input segment; because of
		/// the short-circuit, editing stops after the first segment that fails.
		/// </summary>
		private bool EditProfilePath(PipePath3D path, Section section)
		{
			var editor = new PipePathEditor(path);
			editor.BeginEdit();
			editor.Resize(section.Segments.Count, SegmentPipePathType.Line);

			var segmentsCount = editor.GetNumSegments();
			if (segmentsCount != section.Segments.Count)
			{
				return false;
			}
			var result = true;
			try
			{
				for (var j = 0; j < segmentsCount; j++)
				{
					result = result && editor.EditSegment(j, section.Segments[j].Points, ProfileSectionDegree);
				}
			}
			finally
			{
				editor.EndEdit();
			}
			return result;
		}

		/// <summary>
		/// With no groups, AddLoftMatches returns early and the loft keeps only its emptied first
		/// match.
		/// </summary>
		protected virtual IEnumerable<MatchGroup> GetMatchGroups()
		{
			return Enumerable.Empty<MatchGroup>();
		}
	}
}
