/*
 * Decides where the pinion and gear part files live. They are either taken from existing 3D
 * fragments or made as fresh copies of prototype files in a target folder. Generate copies
 * prototypes only when neither side has a fragment and neither prototype mode is ToothCavities.
 * Otherwise it takes the paths from whichever fragments exist. Copies are named with a prefix plus
 * the next free number and the extension .grb, found by scanning the target folder.
 */
using System;
using System.IO;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    class FragmentPaths
    {
        /// Grab Pinion. Основанная на проекте деталь
        internal PrototypePath Pinion { get; set; }
        /// Grab Gear. Основанная на проекте деталь
        internal PrototypePath Gear { get; set; }

        //Создавать деталь в данном документе
        private string _fragmentTargetPath;
        //Подготовленные прототипы
        private readonly string _fragmentSourcePath;

        public FragmentPaths(string path)
        {
            // New copies are created and numbered in this folder.
            _fragmentTargetPath = path;
            _fragmentSourcePath = Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath);
        }

        /// <summary>
        /// Сгенирировать пути к деталям, если их нет, создать их
        /// </summary>
        internal bool Generate(GearPair gearPair)
        {
            // Copying happens only when both fragments are missing and neither side is in
            // ToothCavities mode. If just one fragment exists, the else branch sets only that
            // side, and the other property stays null.
            if (gearPair.Pinion.GetValue() == null && gearPair.Parameters.PrototypeMode.FirstObject != GearPrototypeMode.ToothCavities &&
                gearPair.Gear.GetValue() == null && gearPair.Parameters.PrototypeMode.SecondObject != GearPrototypeMode.ToothCavities)
            {

                if (!CopyPrototypes(gearPair.Parameters, gearPair.Parameters.BuildType3D))
                    return false;
            }
            else
            {
                var pinion3D = gearPair.Pinion.Value;
                if (pinion3D != null)
                    Pinion = new PrototypePath(pinion3D.FileLink);

                var gear3D = gearPair.Gear.Value;
                if (gear3D != null)
                    Gear = new PrototypePath(gear3D.FileLink);
            }

            return true;
        }

        /// <summary>
        /// Скопировать прототипы зубчатых колес в нужное место
        /// </summary>
        /// <param name="data"> Данные геометрического расчета </param>
        /// <param name="buildType3D"> Тип создаваемой 3D-модели </param>
        internal bool CopyPrototypes(DialogData data, BuildType3D buildType3D, bool isAnimationGearing = false)
        {
            // Regular is the default. Herringbone replaces it, and animation replaces both.
            var prototypesSourcePaths = PrototypesSourcePaths.Regular;
            if (data.ChevronInput.HasChevron)
                prototypesSourcePaths = PrototypesSourcePaths.Chevron;

            if (isAnimationGearing)
                prototypesSourcePaths = PrototypesSourcePaths.CylindricalAnimation;

            return CopyPrototypes(prototypesSourcePaths, data, buildType3D);
        }

        internal bool CopyPrototypes(PrototypesSourcePaths prototypes, DialogData data, BuildType3D buildType3D)
        {
            // A missing source file stops the method before any copy is made; its path is shown in
            // an error.
            if (!prototypes.CheckAlertFragmentsExist())
            {
                return false;
            }

            try
            {
                if (buildType3D == BuildType3D.Pinion || buildType3D == BuildType3D.PinionAndGear)
                {
                    // The next free number makes this target normally new, and the File.Exists
                    // check keeps an existing file from being overwritten.
                    Pinion = new PrototypePath(GenerateTargetFragmentPath(Constants.PinionPrototypeFilePrefix));

                    if (!File.Exists(Pinion.Path))
                    {
                        File.Copy(prototypes.Pinion, Pinion.Path, false);
                    }
                }

                if (buildType3D == BuildType3D.Gear || buildType3D == BuildType3D.PinionAndGear)
                {
                    Gear = new PrototypePath(GenerateTargetFragmentPath(Constants.GearPrototypeFilePrefix));
                    // External and rack gears use the Gear prototype; every other type uses
                    // InternalGear.
                    var sourcePath = data.Type == GeneralUtils.Type.External || data.Type == GeneralUtils.Type.Rack 
                        ? prototypes.Gear : prototypes.InternalGear;

                    if (!File.Exists(Gear.Path))
                    {
                        File.Copy(sourcePath, Gear.Path, false);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during naming or copying gives false. Pinion may already be set
                // and copied when the gear step fails.
                return false;
            }
            return true;
        }

        //Создает итоговый путь
        private string GenerateTargetFragmentPath(string prototypePrefix)
        {
            string fileName = GetNextFragmentFilename(prototypePrefix);
            return Path.Combine(_fragmentTargetPath, fileName);
        }

        //Создает наименование детали
        internal string GetNextFragmentFilename(string fragmentPrefix)
        {
            // Scans the target folder itself, the same folder the part files are created in.
            string[] files = Directory.GetFiles(_fragmentTargetPath);

            // Starts at 1, so a folder with no matching files gives prefix1.grb. Files P1.grb and
            // P3.grb with prefix P give P4.grb.
            int index = 1;

            foreach (string file in files)
            {
                //Проверка на соответствующий префикс, и на тип расширения
                if (Path.GetFileName(file).Contains(fragmentPrefix)
                    && Path.GetExtension(file) == ".grb")
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    //Создаеться индекс с начала названия
                    int start = name.IndexOf(fragmentPrefix);

                    if (start != -1)
                    {
                        // The number is the text after the first occurrence of the prefix. A
                        // suffix that does not parse leaves ind at 0, which never raises index.
                        int.TryParse(name.Substring(start + fragmentPrefix.Length), out var ind);

                        if (index <= ind)
                            index = ind + 1;
                    }
                }
            }
            return fragmentPrefix + index + ".grb";
        }
    }
}
