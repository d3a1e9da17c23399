using System;
using System.IO;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Prepares one key or keyway fragment file for a calculated key output: a create context
    /// copies the prototype next to the assembly, an edit context reuses the stored file; both
    /// then write the calculated geometry into the file.
    /// </summary>
    internal abstract class KeywayFragmentContext
    {
        protected KeywayFragmentContext(KeyOutParameters input, string documentPath)
        {
            Input = input;
            DocumentPath = documentPath;
        }

        internal KeyOutParameters Input { get; }

        /// <summary>
        /// Folder of the assembly document; new fragment files are copied there and relative
        /// paths are taken from it.
        /// </summary>
        protected string DocumentPath { get; }

        internal string FragmentPath { get; private set; }

        internal string FragmentRelativePath => string.IsNullOrEmpty(FragmentPath)
            ? FragmentPath
            : Utils.MakeRelativePath(DocumentPath, FragmentPath);

        /// <summary>
        /// In simplified mode only the file path is prepared; the file is not edited.
        /// </summary>
        protected virtual bool IsSimplified => false;

        protected abstract KeyJointFragment CreateFragment();

        /// <summary>
        /// Sets the PrototypePath of the fragment to the file that is to be edited.
        /// </summary>
        protected abstract bool PrepareFragmentFile(KeyJointFragment fragment);

        internal bool Edit()
        {
            if (Input == null)
                return false;

            KeyJointFragment fragment = CreateFragment();
            try
            {
                if (!PrepareFragmentFile(fragment) || fragment.PrototypePath == null)
                    return false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            FragmentPath = fragment.PrototypePath.Path;
            if (IsSimplified)
                return true;

            return fragment.EditFragment();
        }
    }

    /// <summary>
    /// Copies a new key file from the key prototype.
    /// </summary>
    internal class KeyFragmentCreateContext : KeywayFragmentContext
    {
        internal KeyFragmentCreateContext(KeyOutParameters input, string documentPath)
            : base(input, documentPath)
        {
        }

        protected override KeyJointFragment CreateFragment() => new KeyFragment(Input);

        protected override bool PrepareFragmentFile(KeyJointFragment fragment)
            => KeywayFragmentFiles.CopyPrototype(fragment, DocumentPath);
    }

    /// <summary>
    /// Edits the key file that the joint already refers to.
    /// </summary>
    internal class KeyFragmentEditContext : KeywayFragmentContext
    {
        private readonly string _fragmentPath;

        internal KeyFragmentEditContext(KeyOutParameters input, string documentPath, string fragmentPath)
            : base(input, documentPath)
        {
            _fragmentPath = fragmentPath;
        }

        protected override KeyJointFragment CreateFragment() => new KeyFragment(Input);

        protected override bool PrepareFragmentFile(KeyJointFragment fragment)
            => KeywayFragmentFiles.UseExisting(fragment, _fragmentPath);
    }

    /// <summary>
    /// Copies a new keyway file for a keyway made on a plug-in shaft or wheel.
    /// </summary>
    internal class KeywayFragmentCreateContext : KeywayFragmentContext
    {
        private readonly bool _isSimplified;

        internal KeywayFragmentCreateContext(bool isSimplified, KeyOutParameters input, string documentPath)
            : base(input, documentPath)
        {
            _isSimplified = isSimplified;
        }

        protected override bool IsSimplified => _isSimplified;

        protected override KeyJointFragment CreateFragment() => new KeywayFragment(Input);

        protected override bool PrepareFragmentFile(KeyJointFragment fragment)
            => KeywayFragmentFiles.CopyPrototype(fragment, DocumentPath);
    }

    /// <summary>
    /// Edits the keyway file stored for a keyway made on a plug-in shaft or wheel.
    /// </summary>
    internal class KeywayFragmentEditContext : KeywayFragmentContext
    {
        private readonly bool _isSimplified;
        private readonly string _fragmentPath;

        internal KeywayFragmentEditContext(bool isSimplified, KeyOutParameters input, string documentPath, string fragmentPath)
            : base(input, documentPath)
        {
            _isSimplified = isSimplified;
            _fragmentPath = fragmentPath;
        }

        protected override bool IsSimplified => _isSimplified;

        protected override KeyJointFragment CreateFragment() => new KeywayFragment(Input);

        protected override bool PrepareFragmentFile(KeyJointFragment fragment)
            => KeywayFragmentFiles.UseExisting(fragment, _fragmentPath);
    }

    internal static class KeywayFragmentFiles
    {
        /// <summary>
        /// Copies the prototype of the fragment into the folder; fails when the prototype file is
        /// missing.
        /// </summary>
        internal static bool CopyPrototype(PrototypeFragment fragment, string folder)
        {
            if (string.IsNullOrEmpty(folder) || !File.Exists(fragment.GetFullPrototypePath()))
                return false;

            fragment.CopyFragment(folder);
            return true;
        }

        /// <summary>
        /// Points the fragment at an existing file; a missing file fails, so the caller can fall
        /// back to a fresh copy.
        /// </summary>
        internal static bool UseExisting(PrototypeFragment fragment, string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return false;

            fragment.PrototypePath = new PrototypePath(path);
            return true;
        }
    }
}
