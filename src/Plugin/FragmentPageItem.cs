/*
 * Builds one row of a gearing fragment table. NewInstance opens the fragment's document, from its
 * embedded file link or else from its file path, and reads each page's rank, name and rectangle.
 * It joins these with column texts taken from the table info and from the owning operation. Once
 * opened, the document is closed in a finally block on every path, so callers receive only the
 * values collected while it was open. A failed open or an exception is shown through AlertUtils
 * and yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class FragmentPageItem
    {
        /// <summary>
        /// One page of the fragment document, filled from the page's Rank, Name and Rectangle.
        /// </summary>
        public class PageInfo
        {
            public uint PageIndex { get; set; }
            public string FragmentName { get; set; }
            public Rectangle PageBounds { get; set; }
        }
        public IEnumerable<PageInfo> Pages { get; set; }

        public ToothType ToothType { get; set; }
        public string FirstColumnInfo { get; set; }
        public string SecondColumnInfo { get; set; }
        public string ThirdColumnInfo { get; set; }
        public string FullFragmentPath { get; set; }
        public string FullPsName { get; set; }
        public bool IsSecondColumVisible { get; set; }
        public bool DifferentGearingTypeInObject { get; set; }
        /// <summary>
        /// Starts at 1; NewInstance overwrites it with the table info's TableNumber.
        /// </summary>
        public int TableNumber { get; set; } = 1;
        public FileLink FileLink { get; set; }

        public FragmentPageItem() { }
        /// <summary>
        /// Copies the page list reference, the three column texts, both paths and the tooth type.
        /// TableNumber stays at 1, and IsSecondColumVisible, DifferentGearingTypeInObject, FileLink
        /// and TableInfo stay at their defaults.
        /// </summary>
        public FragmentPageItem(FragmentPageItem item)
        {
            Pages = item.Pages;
            FirstColumnInfo = item.FirstColumnInfo;
            SecondColumnInfo = item.SecondColumnInfo;
            ThirdColumnInfo = item.ThirdColumnInfo;
            FullFragmentPath = item.FullFragmentPath;
            FullPsName = item.FullPsName;
            ToothType = item.ToothType;
        }

        public BaseFragmentTableInfo TableInfo { get; set; }

        internal static FragmentPageItem NewInstance(Fragment3D fragment, string fullName, ToothType toothType, ExternalOperation fragmentOwnerExternal, BaseFragmentTableInfo baseTableInfo)
        {
            Document document = null;
            if (fragment.FileLink != null && fragment.FileLink.IsEmbedded)
            {
                document = Application.OpenDocument(fragment.FileLink, false, true);
            }
            else
            {
                document = Application.OpenFragmentDocument(fragment.FullFilePath, false, false);
            }

            if (document == null)
            {
                AlertUtils.ShowError(Properties.Resources.IDS_NotOpenDocumentMsg + ": " + fragment.FullFilePath);
                return null;
            }
            // For a Gear the first column shows the second object's name; for any other tooth type
            // it shows the first object's name.
            string firstColInfo = baseTableInfo.NameFirstObject;
            if(toothType == ToothType.Gear)
            {
                firstColInfo = baseTableInfo.NameSecondObject;
            }

            // Without an owning external operation, the second column shows the fixed placeholder
            // text.
            string secondColInfo = "-//-";
            if (fragmentOwnerExternal != null)
            {
                secondColInfo = fragmentOwnerExternal.DisplayName;
            }

            try
            {
                // ToList runs the query here, before the finally block closes the document, so the
                // pages are read while the document is still open.
                var pages = document.GetPages()
                    .Select(page => new PageInfo { PageIndex = page.Rank, FragmentName = page.Name, PageBounds = page.Rectangle }).ToList();

                return new FragmentPageItem
                {
                    Pages = pages,
                    FirstColumnInfo = firstColInfo,
                    SecondColumnInfo = secondColInfo,
                    ThirdColumnInfo = fragment.DisplayName ?? "",
                    FullFragmentPath = fragment.FullFilePath,
                    FileLink = fragment.FileLink,
                    FullPsName = fullName,
                    ToothType = toothType,
                    IsSecondColumVisible = baseTableInfo.IsSecondColumVisible,
                    DifferentGearingTypeInObject = baseTableInfo.DifferentGearingTypeInObject,
                    TableNumber = baseTableInfo.TableNumber,
                    TableInfo = baseTableInfo
                };
            }
            catch (Exception e)
            {
                // After the error is shown, control falls through to the final return null.
                AlertUtils.ShowError(e.ToString());
            }
            finally
            {
                //Если документ не закрыть - объекты из него перестают работать.
                if (document?.IsDisposed == false)
                    document?.Close();

            }

            return null;
        }
    }
}
