using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// Helpers the whole plug-in shares: tolerant comparison and range tests of numbers, angle
    /// conversion, number formatting for tables and reports, list helpers, the plug-in's files and
    /// resources, and a few document helpers.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// Absolute tolerance of DoublesAreEqual when no other is given.
        /// </summary>
        public const double DefaultPrecision = 1e-6;

        /// <summary>
        /// Step of the numbers in the plug-in's dialogs and the rounding of values shown there
        /// (three decimals, as the dialogs that set their precision themselves use).
        /// </summary>
        public const double GeneralPrecision = 1e-3;

        private const int GeneralPrecisionDigits = 3;

        /// <summary>
        /// Prefix of the plug-in's embedded resources.
        /// </summary>
        private const string ResourcePrefix = "TFlex.Gears.Plugin.Resources.";

        private const string IconsFolder = "Icons";

        #region Numbers

        /// <summary>
        /// True when the two numbers differ by less than the precision. Equal infinities are
        /// equal; NaN equals nothing.
        /// </summary>
        public static bool DoublesAreEqual(this double first, double second, double precision = DefaultPrecision)
        {
            return first == second || Math.Abs(first - second) < precision;
        }

        /// <summary>
        /// True when min &lt;= value &lt; max: the lower bound is inside, the upper one is not, so an
        /// index can be tested against 0 and Count.
        /// </summary>
        public static bool InRange(this double value, double min, double max)
        {
            return value >= min && value < max;
        }

        public static bool InRange(this int value, int min, int max)
        {
            return value >= min && value < max;
        }

        public static bool InRange(this DoubleParameter parameter, double min, double max)
        {
            return InRange(parameter.Value, min, max);
        }

        public static bool InRange(this Plugin.IntParameter parameter, int min, int max)
        {
            return InRange(parameter.Value, min, max);
        }

        public static bool InRange(this RealParameter parameter, double min, double max)
        {
            return InRange(parameter.Value, min, max);
        }

        public static double Clamp(this double value, double min, double max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        /// <summary>
        /// Runs the action on the object; nothing happens for null.
        /// </summary>
        public static void With<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
                action?.Invoke(value);
        }

        /// <summary>
        /// A finite number: neither NaN nor an infinity.
        /// </summary>
        public static bool IsValid(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public static double DegreeToRadians(this double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        public static double RadiansToDegree(this double radians)
        {
            return radians * 180.0 / Math.PI;
        }

        /// <summary>
        /// Rounds to the precision of the plug-in's dialogs.
        /// </summary>
        public static double RoundByGeneralPrecision(this double value)
        {
            return Math.Round(value, GeneralPrecisionDigits);
        }

        /// <summary>
        /// Rounds to the digits, a midpoint going to the even neighbour (2.25 to one digit gives 2.2).
        /// </summary>
        public static double RoundToEvenWithPrecision(this double value, int digits)
        {
            return Math.Round(value, digits, MidpointRounding.ToEven);
        }

        /// <summary>
        /// Gives a numeric control the step of the plug-in's dialogs.
        /// </summary>
        public static void SetNumericPrecisionByGeneralSettings(this NumericInputControl control)
        {
            if (control != null)
                control.Precision = GeneralPrecision;
        }

        /// <summary>
        /// A number for tables and reports, with three decimals at most.
        /// </summary>
        public static string ToString(double value)
        {
            return ToString(value, GeneralPrecisionDigits, false);
        }

        public static string ToString(this double value, int digits)
        {
            return ToString(value, digits, false);
        }

        /// <summary>
        /// The number rounded to the digits, in the current culture. With NeedEditToNotRound every
        /// digit is written (1.5 with 3 digits gives "1.500", as deviations are printed); without
        /// it trailing zeros are dropped ("1.5"). A value that rounds to zero never shows as "-0".
        /// </summary>
        public static string ToString(this double value, int digits, bool NeedEditToNotRound)
        {
            if (!IsValid(value))
                return value.ToString(CultureInfo.CurrentCulture);

            digits = Math.Max(0, Math.Min(15, digits));
            double rounded = Math.Round(value, digits, MidpointRounding.AwayFromZero);
            if (rounded == 0)
                rounded = 0;

            string format = NeedEditToNotRound
                ? "F" + digits
                : (digits > 0 ? "0." + new string('#', digits) : "0");
            return rounded.ToString(format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// How the limits of a toleranced value are printed: none, both, one of them, or a
        /// symmetric pair printed once with "±".
        /// </summary>
        public static ReportToleranceParameterType SetToleranceParameter(this GostDevietionsForTableValues values)
        {
            bool hasUpper = !DoublesAreEqual(values.UpperLimit, 0);
            bool hasBottom = !DoublesAreEqual(values.BottomLimit, 0);

            if (!hasUpper && !hasBottom)
                return ReportToleranceParameterType.None;
            if (hasUpper && hasBottom)
            {
                return DoublesAreEqual(values.UpperLimit, -values.BottomLimit)
                    ? ReportToleranceParameterType.Common
                    : ReportToleranceParameterType.Both;
            }
            return hasUpper ? ReportToleranceParameterType.OnlyUpper : ReportToleranceParameterType.OnlyBottom;
        }

        /// <summary>
        /// Coordinate axis a point is turned about.
        /// </summary>
        public enum RotationAxis
        {
            X,
            Y,
            Z
        }

        /// <summary>
        /// A 4×4 homogeneous matrix (for column vectors) that moves a point by minus the first
        /// point, turns it by the angle in radians about the coordinate axis (right-hand rule),
        /// scales it and moves it by the second point. With both points at the origin and a scale
        /// of 1 it is the plain rotation.
        /// </summary>
        public static double[,] TransformationMatrix(RotationAxis axis, double angle, double[] shiftBefore, double[] shiftAfter, double scale)
        {
            double c = Math.Cos(angle);
            double s = Math.Sin(angle);
            double[,] r;
            switch (axis)
            {
                case RotationAxis.X:
                    r = new[,] { { 1, 0, 0 }, { 0, c, -s }, { 0, s, c } };
                    break;
                case RotationAxis.Y:
                    r = new[,] { { c, 0, s }, { 0, 1, 0 }, { -s, 0, c } };
                    break;
                default:
                    r = new[,] { { c, -s, 0 }, { s, c, 0 }, { 0, 0, 1 } };
                    break;
            }

            var before = shiftBefore ?? new double[3];
            var after = shiftAfter ?? new double[3];
            var m = new double[4, 4];
            for (int i = 0; i < 3; i++)
            {
                double moved = 0;
                for (int j = 0; j < 3; j++)
                {
                    m[i, j] = scale * r[i, j];
                    moved += m[i, j] * before[j];
                }
                m[i, 3] = after[i] - moved;
            }
            m[3, 3] = 1;
            return m;
        }

        /// <summary>
        /// The point moved by a matrix of TransformationMatrix.
        /// </summary>
        public static double[] TransformationCoordinate(double[,] matrix, double[] point)
        {
            var result = new double[3];
            for (int i = 0; i < 3; i++)
                result[i] = matrix[i, 0] * point[0] + matrix[i, 1] * point[1] + matrix[i, 2] * point[2] + matrix[i, 3];
            return result;
        }

        /// <summary>
        /// A unit parameter with the value, unit and use flag of a real parameter.
        /// </summary>
        public static DoubleDefaultUnitParameter UnitParameByRealParam(RealParameter parameter)
        {
            var result = new DoubleDefaultUnitParameter(parameter.Value, parameter.Unit)
            {
                UseValue = parameter.UseValue ?? false
            };
            if (parameter.BaseUnit != null)
                result.BaseUnit = parameter.BaseUnit;
            return result;
        }

        #endregion

        #region Collections

        /// <summary>
        /// Sets the list to newCount items: extra items are cut from the end, new ones take the
        /// fill value. The items already there keep their values.
        /// </summary>
        public static void Resize<T>(this List<T> list, int newCount, T fillValue = default)
        {
            if (list == null)
                return;
            if (newCount < 0)
                newCount = 0;

            if (list.Count > newCount)
                list.RemoveRange(newCount, list.Count - newCount);
            while (list.Count < newCount)
                list.Add(fillValue);
        }

        /// <summary>
        /// Sets a list of lists to newCount items: extra lists are cut from the end, each new one is
        /// an empty list of its own.
        /// </summary>
        public static void Resize<T>(this List<List<T>> list, int newCount)
        {
            if (list == null)
                return;

            if (newCount < 0)
                newCount = 0;

            if (list.Count > newCount)
                list.RemoveRange(newCount, list.Count - newCount);
            while (list.Count < newCount)
                list.Add(new List<T>());
        }

        public static bool IsValidIndex<T>(this IReadOnlyCollection<T> collection, int index)
        {
            return collection != null && index >= 0 && index < collection.Count;
        }

        public static T[] GetEnumArray<T>() where T : Enum
        {
            return (T[])Enum.GetValues(typeof(T));
        }

        /// <summary>
        /// True when both streams hold the same bytes. Both are read from their start.
        /// </summary>
        public static bool EqualsStreams(Stream first, Stream second)
        {
            if (ReferenceEquals(first, second))
                return true;
            if (first == null || second == null)
                return false;
            if (first.Length != second.Length)
                return false;

            first.Position = 0;
            second.Position = 0;
            int a, b;
            do
            {
                a = first.ReadByte();
                b = second.ReadByte();
                if (a != b)
                    return false;
            }
            while (a != -1);
            return true;
        }

        #endregion

        #region Files and resources

        /// <summary>
        /// The path in the folder of the plug-in's assembly (an empty relative path gives the
        /// folder itself).
        /// </summary>
        public static string GetApplicationDirectoryPath(string relativePath)
        {
            string directory = Path.GetDirectoryName(typeof(Utils).Assembly.Location) ?? string.Empty;
            return string.IsNullOrEmpty(relativePath) ? directory : Path.Combine(directory, relativePath);
        }

        /// <summary>
        /// The path of "to" relative to "from". "from" is a file (the document) or a folder; a
        /// path on another drive comes back whole.
        /// </summary>
        public static string MakeRelativePath(this string fromPath, string toPath)
        {
            if (string.IsNullOrEmpty(fromPath))
                return toPath;
            if (string.IsNullOrEmpty(toPath))
                return toPath;

            string from = Path.GetFullPath(fromPath);
            if (Directory.Exists(from) && !from.EndsWith(Path.DirectorySeparatorChar.ToString()))
                from += Path.DirectorySeparatorChar;

            var fromUri = new Uri(from);
            var toUri = new Uri(Path.GetFullPath(toPath));
            if (fromUri.Scheme != toUri.Scheme)
                return toPath;

            string relative = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());
            if (toUri.Scheme.Equals("file", StringComparison.OrdinalIgnoreCase))
                relative = relative.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            return relative;
        }

        /// <summary>
        /// An embedded resource of the plug-in, "name.extension"; null when there is none.
        /// </summary>
        public static Stream ProvideResourceStream(string resourceName, string extension)
        {
            var assembly = typeof(Utils).Assembly;
            string fileName = string.IsNullOrEmpty(extension) ? resourceName : resourceName + "." + extension;
            return assembly.GetManifestResourceStream(ResourcePrefix + fileName)
                ?? assembly.GetManifestResourceStream(fileName);
        }

        /// <summary>
        /// The path of an SVG icon of the plug-in. A copy drawn for the size ("Icons\24x24\name")
        /// is taken when there is one.
        /// </summary>
        public static string GetSvgIcon(string fileName, System.Drawing.Size size)
        {
            string sized = GetApplicationDirectoryPath(Path.Combine(IconsFolder, size.Width + "x" + size.Height, fileName));
            if (File.Exists(sized))
                return sized;
            return GetApplicationDirectoryPath(Path.Combine(IconsFolder, fileName));
        }

        /// <summary>
        /// A dialog icon from the plug-in's embedded .ico resource. The host takes icons by path,
        /// so the resource is written once to the plug-in's icon cache in the temporary folder.
        /// </summary>
        public static TFlex.Dialogs.Icon LoadIcon(string name, int width = 16, int height = 16)
        {
            string path = Path.Combine(Path.GetTempPath(), "TFlexGearsIcons", width + "x" + height, name + ".ico");
            if (!File.Exists(path))
            {
                using (Stream stream = ProvideResourceStream(name, "ico"))
                {
                    if (stream == null)
                        return TFlex.Dialogs.Icon.CreateByImagePath(GetApplicationDirectoryPath(Path.Combine(IconsFolder, name + ".ico")));

                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (var icon = new System.Drawing.Icon(stream, width, height))
                    using (var file = File.Create(path))
                    {
                        icon.Save(file);
                    }
                }
            }
            return TFlex.Dialogs.Icon.CreateByImagePath(path);
        }

        /// <summary>
        /// A Windows Forms icon of the size from the plug-in's embedded .ico resource; null when
        /// there is no such resource.
        /// </summary>
        public static System.Drawing.Icon LoadDrawingIcon(string name, int width, int height)
        {
            using (Stream stream = ProvideResourceStream(name, "ico"))
            {
                return stream == null ? null : new System.Drawing.Icon(stream, width, height);
            }
        }

        /// <summary>
        /// A WPF image from the plug-in's embedded .png (or .ico) resource; null when there is
        /// none.
        /// </summary>
        public static ImageSource LoadImageSource(string name)
        {
            using (Stream stream = ProvideResourceStream(name, "png") ?? ProvideResourceStream(name, "ico"))
            {
                if (stream == null)
                    return null;
                var frame = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                frame.Freeze();
                return frame;
            }
        }

        /// <summary>
        /// Runs the action while holding a mutex shared by every process of the machine, so two
        /// copies of the application do not read and write the same file at once.
        /// </summary>
        public static void RunSynchronizedByProcess(string mutexPostfix, Action action)
        {
            using (var mutex = new Mutex(false, "TFlex.Gears." + mutexPostfix))
            {
                bool owned = false;
                try
                {
                    try
                    {
                        owned = mutex.WaitOne();
                    }
                    catch (AbandonedMutexException)
                    {
                        owned = true;
                    }
                    action();
                }
                finally
                {
                    if (owned)
                        mutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Makes the host's main window the owner of a plug-in window, so it stays above it and
        /// closes with it.
        /// </summary>
        public static void SetTFlexDefaultOwner(this Window window)
        {
            if (window == null)
                return;
            IntPtr mainWindow = Process.GetCurrentProcess().MainWindowHandle;
            if (mainWindow != IntPtr.Zero)
                new WindowInteropHelper(window).Owner = mainWindow;
        }

        #endregion

        #region Documents and objects

        /// <summary>
        /// Saves a document the plug-in changed; when it cannot be saved the user is told which
        /// file was left unsaved. True when the document was saved.
        /// </summary>
        public static bool NotSaveDocumentMsg(this Document document, string path)
        {
            if (document == null)
                return false;
            if (!document.Save())
            {
                AlertUtils.ShowError(Plugin.Properties.Resources.IDS_NotSaveDocumentMsg + ": " + path);
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when a plug-in command can be started in the document: it is open and no change
        /// of it is under way.
        /// </summary>
        public static bool CheckOperationInDocument(Document document)
        {
            return document != null && !document.IsDisposed && !document.IsChanging();
        }

        public static Model3DObjectGroup GetMachineryGroup(Document document)
        {
            return document?.GetMachineryGroup();
        }

        /// <summary>
        /// Puts the fragment into the group of the machinery parts.
        /// </summary>
        public static void MoveFragmentsToMachineryFolder(Model3DObjectGroup group, ModelObject fragment)
        {
            if (group == null || fragment == null)
                return;
            group.MoveFragmentsToMachineryFolder(fragment);
        }

        /// <summary>
        /// Writes the section of the bill of materials the fragment document goes to (its top
        /// row): assembly units or details.
        /// </summary>
        public static void SetBomSectionForFragment(Document document, BomSection section)
        {
            if (document == null)
                return;
            var productStructure = document.GetProductStructures()
                .FirstOrDefault(it => it.Name.Equals(SpecificationNames.BOMProductStructureSpecification));
            var topRow = productStructure?.GetAllRowElements().FirstOrDefault(it => it.ParentRowElement == null);
            if (topRow == null)
                return;

            string sectionName = section == BomSection.Assembly
                ? SpecificationNames.FragmentVariableSpecificationSectionAssembles
                : SpecificationNames.FragmentVariableSpecificationSectionDetails;
            var sectionCell = topRow.GetCell(new Guid(SpecificationGUIDs.sectionCellGUID));
            sectionCell.Variable = null;
            sectionCell.Value = SpecificationNames.FragmentVariableSpecifications + "\\" + sectionName;
        }

        /// <summary>
        /// True when the parent shaft or wheel of the detail is built in the simplified (body)
        /// prototype mode.
        /// </summary>
        public static bool IsDetailInSimplifiedMod(Document document, ParentInformation parent)
        {
            if (document == null || parent == null || parent.ParentProxyId == 0)
                return false;
            var operation = document.GetObjectById((ObjectId)parent.ParentProxyId) as ExternalOperation;
            return operation?.ConstObject is ShaftOperation shaft && shaft.Input.IsBodyPrototypeMode;
        }

        /// <summary>
        /// True when a gearing edited from a sub-command is edited by the command of its own parent
        /// (the shaft or wheel whose sub-command number is current).
        /// </summary>
        public static bool CheckSubCommandOwner(bool isInSubcommandMode, int currentOwnerSubCommandNumber, ParentInformation parent)
        {
            if (!isInSubcommandMode || parent == null || !parent.IsEngaged)
                return false;
            return parent.EntityNumber == currentOwnerSubCommandNumber;
        }

        /// <summary>
        /// The binding of a step modification as the parent information of the joint it is
        /// connected to.
        /// </summary>
        public static ParentInformation ShaftStepModificationInputToParentInformation(ShaftStepModificationInput modification)
        {
            var information = new ParentInformation();
            if (modification == null)
                return information;
            information.JointProxyId = modification.ConnectedProxyObjectId;
            information.EntityNumber = modification.EntityNumber;
            information.BindingOption = modification.BindingOption;
            return information;
        }

        /// <summary>
        /// The kind of a plug-in object, as the machinery loads know it.
        /// </summary>
        public static TFProxyObjectsId GetProxyObjectsId(this ProxyObject proxyObject)
        {
            switch (proxyObject)
            {
                case GearPair _: return TFProxyObjectsId.Gearing;
                case SingleRowPlanetaryGear _: return TFProxyObjectsId.SingleRowPlanetaryGear;
                case ThreePinionChain _: return TFProxyObjectsId.ThreePinionChain;
                case BevelGearPair _: return TFProxyObjectsId.BevelGearing;
                case WormGearPair _: return TFProxyObjectsId.WormGearing;
                case SplineJoint _: return TFProxyObjectsId.SplineJoint;
                case KeyJoint _: return TFProxyObjectsId.KeyJoint;
                case WheelOperation _: return TFProxyObjectsId.Wheel;
                case ShaftOperation _: return TFProxyObjectsId.Shaft;
                case RollingBearingOperation _: return TFProxyObjectsId.RollingBearing;
                case FitJointOperation _: return TFProxyObjectsId.FitJoint;
                case MachinerySpringOperation _: return TFProxyObjectsId.MachinerySpring;
                case LoadsDiagramOperation _: return TFProxyObjectsId.LoadsDiagram;
                case VBeltDriveOperation _: return TFProxyObjectsId.BeltDrive;
                default: throw new ArgumentException("Not an object of the plug-in.", nameof(proxyObject));
            }
        }

        /// <summary>
        /// True when the gearing or joint of the operation is placed on a shaft or wheel of the
        /// plug-in, so it is listed with that part.
        /// </summary>
        public static bool IsBothPlugin(ExternalOperation operation)
        {
            var parents = GetParents(operation);
            return parents.Any(it => it != null && it.IsEngaged);
        }

        /// <summary>
        /// Name of the first (0) or second (1) object of a gearing or joint: the shaft or wheel it
        /// sits on, or the operation itself when it has no such parent.
        /// </summary>
        public static string GetJointObjcetName(ExternalOperation operation, int index)
        {
            if (operation == null)
                return string.Empty;
            var parents = GetParents(operation);
            var parent = index >= 0 && index < parents.Length ? parents[index] : null;
            if (parent != null && parent.IsEngaged)
            {
                var parentObject = operation.Document?.GetObjectById((ObjectId)parent.ParentProxyId);
                if (parentObject != null)
                    return parentObject.GetName();
                if (!string.IsNullOrEmpty(parent.FrameLabel))
                    return parent.FrameLabel;
            }
            return operation.DisplayName;
        }

        private static ParentInformation[] GetParents(ExternalOperation operation)
        {
            switch (operation?.ConstObject)
            {
                case GearPair gearPair:
                    return new[] { gearPair.Parameters.OnPluginBindingParam.PinionParent, gearPair.Parameters.OnPluginBindingParam.GearParent };
                case BevelGearPair bevelGearPair:
                    return new[] { bevelGearPair.Parameters.OnPluginBindingParam.PinionParent, bevelGearPair.Parameters.OnPluginBindingParam.GearParent };
                case WormGearPair wormGearPair:
                    return new[] { wormGearPair.Input.OnPluginBindingParam.PinionParent, wormGearPair.Input.OnPluginBindingParam.GearParent };
                case SplineJoint splineJoint:
                    return new[] { splineJoint.Input.SplineCreationInfo.ShaftParent, splineJoint.Input.SplineCreationInfo.HubParent };
                default:
                    return new ParentInformation[0];
            }
        }

        /// <summary>
        /// The axis of a binding object: the Z axis of an LCS, the axis of a cylindrical face or of
        /// a circular edge; null for anything else.
        /// </summary>
        public static Axis GetAxis(ModelObject modelObject)
        {
            switch (modelObject)
            {
                case LCS lcs:
                    return lcs.Geometry.AxisZ;
                case TopolReference reference when reference.Topol is ModelFace face && face.Surface is CylinderSurface cylinder:
                    return cylinder.Axis;
                case TopolReference reference when reference.Topol is ModelEdge edge && edge.Curve is CircleCurve circle:
                    return new Axis(circle.Center, circle.Normal);
                default:
                    return null;
            }
        }

        #endregion
    }
}
