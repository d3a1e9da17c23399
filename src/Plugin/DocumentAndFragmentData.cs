/*
 * Holds the identity of a document fragment: its id, guid and relative path, plus an internal
 * prototype source and live Fragment3D reference. Assign copies only the three public identity
 * values, while Reset clears all five.
 */
using System;
using TFlex.Model.Model3D;
namespace TFlex.Gears.Plugin
{
    public class DocumentAndFragmentData
    {
        public ulong FragmentId { get; set; } = 0;
        public string Guid { get; set; }
        public string RelativePath { get; set; } = "";
        internal PrototypePath PrototypeSource { get; set; } = null;
        internal Fragment3D Fragment;
        /// <summary>
        /// PrototypeSource and Fragment are not copied, so the target keeps its own values for
        /// both.
        /// </summary>
        public void Assign(DocumentAndFragmentData other)
        {
            FragmentId = other.FragmentId;
            RelativePath = other.RelativePath;
            Guid = other.Guid;
        }
        internal void Reset()
        {
            FragmentId = 0;
            Guid = string.Empty;
            RelativePath = string.Empty;
            PrototypeSource = null;
            Fragment = null;
        }
    }
}
