/*
 * Builds the modal tolerance windows of the five key joint types on one base dialog. Each derived
 * constructor adds its rows and then calls AppendPage. A row keeps its frame and a selector that
 * finds the row's ParameterTolerances in a handler's input. UpdateData runs the same path in both
 * directions: it settles the viewing mode, then passes that mode and the handler's IsSaved flag to
 * the header and to every row, in the order the rows were added. Only the parallel key window
 * keeps the viewing mode in the input.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.KeyJoints
{
    /// <summary>
    /// Modal window with the toleranced sizes of a key joint: a viewing-mode selector, the column
    /// header and one row per toleranced size, in the order the rows were added.
    /// </summary>
    internal abstract class KeyJointDialogBase : ModalDialog
    {
        /// <summary>
        /// Rows are kept in the order AddRow was called, which is also the order they are placed in
        /// Parent, and UpdateData walks this list. Each row stores a selector instead of a
        /// tolerance object, so it always reads from the handler passed in at that moment.
        /// </summary>
        private readonly List<Row> _rows = new List<Row>();

        /// <summary>
        /// One instance serves the whole window: the viewing-mode selector subscribes to it, and
        /// every row frame receives it when created.
        /// </summary>
        internal DialogEvents DialogEvents { get; } = new DialogEvents();

        /// <summary>
        /// Holds the selector, the header and the row frames in the order they are added;
        /// AppendPage puts this group on the window's tab.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();

        internal ToleranceViewingModeSelect ViewingModeSelect { get; }

        internal HeaderFrame Header { get; }

        protected KeyJointDialogBase() : base(Resources.IDS_KeyJoint_ToleranceWindowTitle)
        {
            // The base constructor runs before a derived constructor adds rows, so the selector
            // and the header always stand above every row.
            ViewingModeSelect = Parent.Add(new ToleranceViewingModeSelect
            {
                Label = Resources.IDS_KeyJoint_ToleranceViewingMode,
            });
            DialogEvents.SubscribeToChanges(ViewingModeSelect);

            Header = new HeaderFrame();
            // The header frame's own group goes in directly after the selector.
            Parent.Add(Header.Parent);
        }

        /// <summary>
        /// Adds a row; sizes without a standard tolerance list (edge facets) take their deviations
        /// from the user only.
        /// </summary>
        protected void AddRow(string label, Func<KeyJointDialogHandler, ParameterTolerances> parameter, bool hasStandardTolerances = true)
        {
            // The frame gets the flag at construction, and for sizes without standard tolerances
            // the extra call below switches on the matching option as well.
            var frame = new ParameterToleranceFrame(label, DialogEvents, hasStandardTolerances);
            if (!hasStandardTolerances)
                frame.SetWithoutStandardToleranceOption();

            // The frame is placed and recorded together, so its place on screen matches its place
            // in the UpdateData loop.
            Parent.Add(frame.Parent);
            _rows.Add(new Row(frame, parameter));
        }

        /// <summary>
        /// Puts the rows on the window page; called once after the last row is added.
        /// </summary>
        protected void AppendPage()
        {
            // Appends Parent as one tab under the tolerance title; each derived constructor calls
            // this as its last step.
            this.AppendTab(Parent, Resources.IDS_KeyJoint_Tolerance_Title);
        }

        /// <summary>
        /// The viewing mode kept in the input; null when the key type does not store it, and the
        /// window then keeps its own choice.
        /// </summary>
        protected virtual ToleranceViewingMode? GetStoredViewingMode(KeyJointDialogHandler handler) => null;

        /// <summary>
        /// Does nothing by default, so for key types that don't override it the chosen mode is not
        /// written to the input and lives only in the selector.
        /// </summary>
        protected virtual void StoreViewingMode(KeyJointDialogHandler handler, ToleranceViewingMode mode)
        {
        }

        /// <summary>
        /// handler.IsSaved false fills the window from the input, true writes the window back.
        /// </summary>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            // Read once, so the viewing mode, the header and every row all go in the same
            // direction.
            bool isSaved = handler.IsSaved;

            if (isSaved)
            {
                // When saving, the user's mode goes to the input first, and the rows are then
                // saved with that same mode.
                StoreViewingMode(handler, ViewingModeSelect.SelectedEnum);
            }
            else
            {
                // When loading, a stored mode is put into the selector before any row is filled,
                // so the header and rows are shown in it; on null the selector keeps its current
                // choice.
                ToleranceViewingMode? stored = GetStoredViewingMode(handler);
                if (stored.HasValue)
                {
                    // The assignment is made inside the SuppressEvents scope, which ends when the
                    // using block disposes it, so the scope covers only this assignment.
                    using (ViewingModeSelect.SuppressEvents())
                    {
                        ViewingModeSelect.SelectedEnum = stored.Value;
                    }
                }
            }

            // Read after the load step, so this is the stored mode when one exists and otherwise
            // the selector's own choice.
            ToleranceViewingMode mode = ViewingModeSelect.SelectedEnum;
            // The header is updated before the rows, with the same mode and direction.
            Header.UpdateData(mode, isSaved);
            foreach (Row row in _rows)
            {
                // The selector is evaluated here on each call, against the handler just passed.
                row.Frame.UpdateData(row.Parameter(handler), mode, isSaved);
            }
        }

        /// <summary>
        /// An immutable pair of a row frame and its selector, both fixed at creation.
        /// </summary>
        private class Row
        {
            internal Row(ParameterToleranceFrame frame, Func<KeyJointDialogHandler, ParameterTolerances> parameter)
            {
                Frame = frame;
                Parameter = parameter;
            }

            internal ParameterToleranceFrame Frame { get; }

            internal Func<KeyJointDialogHandler, ParameterTolerances> Parameter { get; }
        }
    }

    /// <summary>
    /// Thirteen rows for the parallel key, the last two being the edge facets. This is the only
    /// window that also overrides the viewing-mode storage.
    /// </summary>
    internal class ParallelKeyJointToleranceParametersWindow : KeyJointDialogBase
    {
        internal ParallelKeyJointToleranceParametersWindow(KeyJointDialog dialog)
        {
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyWidth, h => h.Input.ParallelKey.Tolerances.Parameters.KeyWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyHeight, h => h.Input.ParallelKey.Tolerances.Parameters.KeyHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyLength, h => h.Input.ParallelKey.Tolerances.Parameters.KeyLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayWidth, h => h.Input.ParallelKey.Tolerances.Parameters.ShaftKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayHeight, h => h.Input.ParallelKey.Tolerances.Parameters.ShaftKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayLength, h => h.Input.ParallelKey.Tolerances.Parameters.ShaftKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayWidth, h => h.Input.ParallelKey.Tolerances.Parameters.HubKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayHeight, h => h.Input.ParallelKey.Tolerances.Parameters.HubKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayLength, h => h.Input.ParallelKey.Tolerances.Parameters.HubKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftDiameter, h => h.Input.ParallelKey.Tolerances.Parameters.ShaftDiameter);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubDiameter, h => h.Input.ParallelKey.Tolerances.Parameters.HubDiameter);
            // The false flag makes AddRow call SetWithoutStandardToleranceOption on these two
            // frames.
            AddRow(Resources.IDS_KeyJoint_Tolerance_ShaftEdgeFacetValue, h => h.Input.ParallelKey.Tolerances.Parameters.ShaftKeywayFacet, false);
            AddRow(Resources.IDS_KeyJoint_Tolerance_HubEdgeFacetValue, h => h.Input.ParallelKey.Tolerances.Parameters.HubKeywayFacet, false);
            AppendPage();
        }

        /// <summary>
        /// Keeps the mode in ParallelKey.Tolerances, so loading restores the mode that the last
        /// save wrote.
        /// </summary>
        protected override ToleranceViewingMode? GetStoredViewingMode(KeyJointDialogHandler handler)
            => handler.Input.ParallelKey.Tolerances.ToleranceViewingMode;

        protected override void StoreViewingMode(KeyJointDialogHandler handler, ToleranceViewingMode mode)
            => handler.Input.ParallelKey.Tolerances.ToleranceViewingMode = mode;
    }

    /// <summary>
    /// Eleven rows, in which the key and the shaft keyway take a diameter instead of a length, and
    /// there are no shaft or hub diameter rows. The viewing mode is not stored.
    /// </summary>
    internal class WoodruffKeyJointToleranceParametersWindow : KeyJointDialogBase
    {
        internal WoodruffKeyJointToleranceParametersWindow(KeyJointDialog dialog)
        {
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyWidth, h => h.Input.Woodruff.Tolerances.Parameters.KeyWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyHeight, h => h.Input.Woodruff.Tolerances.Parameters.KeyHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyDiameter, h => h.Input.Woodruff.Tolerances.Parameters.KeyDiameter);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayWidth, h => h.Input.Woodruff.Tolerances.Parameters.ShaftKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayHeight, h => h.Input.Woodruff.Tolerances.Parameters.ShaftKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayDiameter, h => h.Input.Woodruff.Tolerances.Parameters.ShaftKeywayDiameter);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayWidth, h => h.Input.Woodruff.Tolerances.Parameters.HubKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayHeight, h => h.Input.Woodruff.Tolerances.Parameters.HubKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayLength, h => h.Input.Woodruff.Tolerances.Parameters.HubKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_ShaftEdgeFacetValue, h => h.Input.Woodruff.Tolerances.Parameters.ShaftKeywayFacet, false);
            AddRow(Resources.IDS_KeyJoint_Tolerance_HubEdgeFacetValue, h => h.Input.Woodruff.Tolerances.Parameters.HubKeywayFacet, false);
            AppendPage();
        }
    }

    /// <summary>
    /// Sixteen rows, the most of these windows: the key slope, the key bottom radius and the hub
    /// keyway slope are added to the widths, heights, lengths and diameters. The viewing mode is
    /// not stored.
    /// </summary>
    internal class TaperKeyJointToleranceParametersWindow : KeyJointDialogBase
    {
        internal TaperKeyJointToleranceParametersWindow(KeyJointDialog dialog)
        {
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyWidth, h => h.Input.Taper.Tolerances.Parameters.KeyWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyHeight, h => h.Input.Taper.Tolerances.Parameters.KeyHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyLength, h => h.Input.Taper.Tolerances.Parameters.KeyLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeySlope, h => h.Input.Taper.Tolerances.Parameters.KeySlope);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyBottomRadius, h => h.Input.Taper.Tolerances.Parameters.KeyBottomRadius);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayWidth, h => h.Input.Taper.Tolerances.Parameters.ShaftKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayHeight, h => h.Input.Taper.Tolerances.Parameters.ShaftKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayLength, h => h.Input.Taper.Tolerances.Parameters.ShaftKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayWidth, h => h.Input.Taper.Tolerances.Parameters.HubKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayHeight, h => h.Input.Taper.Tolerances.Parameters.HubKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayLength, h => h.Input.Taper.Tolerances.Parameters.HubKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywaySlope, h => h.Input.Taper.Tolerances.Parameters.HubKeywaySlope);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftDiameter, h => h.Input.Taper.Tolerances.Parameters.ShaftDiameter);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubDiameter, h => h.Input.Taper.Tolerances.Parameters.HubDiameter);
            AddRow(Resources.IDS_KeyJoint_Tolerance_ShaftEdgeFacetValue, h => h.Input.Taper.Tolerances.Parameters.ShaftKeywayFacet, false);
            AddRow(Resources.IDS_KeyJoint_Tolerance_HubEdgeFacetValue, h => h.Input.Taper.Tolerances.Parameters.HubKeywayFacet, false);
            AppendPage();
        }
    }

    /// <summary>
    /// Twelve rows, like the taper window but without the key bottom radius, the hub keyway slope
    /// and the shaft and hub diameters.
    /// </summary>
    internal class TangentialKeyJointToleranceParametersWindow : KeyJointDialogBase
    {
        internal TangentialKeyJointToleranceParametersWindow(KeyJointDialog dialog)
        {
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyWidth, h => h.Input.Tangential.Tolerances.Parameters.KeyWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyHeight, h => h.Input.Tangential.Tolerances.Parameters.KeyHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyLength, h => h.Input.Tangential.Tolerances.Parameters.KeyLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeySlope, h => h.Input.Tangential.Tolerances.Parameters.KeySlope);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayWidth, h => h.Input.Tangential.Tolerances.Parameters.ShaftKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayHeight, h => h.Input.Tangential.Tolerances.Parameters.ShaftKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayLength, h => h.Input.Tangential.Tolerances.Parameters.ShaftKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayWidth, h => h.Input.Tangential.Tolerances.Parameters.HubKeywayWidth);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayHeight, h => h.Input.Tangential.Tolerances.Parameters.HubKeywayHeight);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayLength, h => h.Input.Tangential.Tolerances.Parameters.HubKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_ShaftEdgeFacetValue, h => h.Input.Tangential.Tolerances.Parameters.ShaftKeywayFacet, false);
            AddRow(Resources.IDS_KeyJoint_Tolerance_HubEdgeFacetValue, h => h.Input.Tangential.Tolerances.Parameters.HubKeywayFacet, false);
            AppendPage();
        }
    }

    /// <summary>
    /// Five rows, all with standard tolerance lists and no edge facets; a single diameter row
    /// serves both the shaft and the hub keyway.
    /// </summary>
    internal class CylindricalKeyJointToleranceParametersWindow : KeyJointDialogBase
    {
        internal CylindricalKeyJointToleranceParametersWindow(KeyJointDialog dialog)
        {
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyDiameter, h => h.Input.Cylindrical.Tolerances.Parameters.KeyDiameter);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_KeyLength, h => h.Input.Cylindrical.Tolerances.Parameters.KeyLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftHubKeywayDiameter, h => h.Input.Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_ShaftKeywayLength, h => h.Input.Cylindrical.Tolerances.Parameters.ShaftKeywayLength);
            AddRow(Resources.IDS_KeyJoint_Tolerance_Param_HubKeywayLength, h => h.Input.Cylindrical.Tolerances.Parameters.HubKeywayLength);
            AppendPage();
        }
    }
}
