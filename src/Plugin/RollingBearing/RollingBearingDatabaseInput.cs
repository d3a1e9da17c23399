/*
 * Holds the lists and current choices of the bearing database picker: database, standard, diameter
 * series, width series and inner diameter, each as a list of names plus a selected index.
 * SetDefaultValues compares the current choices with a saved previous state, resets every choice
 * below the first changed one and tries to keep the previously chosen diameter. It then writes the
 * current state into the saved one, so the next call compares against it.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.RollingBearing;

namespace TFlex.Gears.Plugin.RollingBearing
{
 
 public class RollingBearingDatabaseInput
 {
  public RollingBearingDatabaseType DatabaseTypeSelection { get; set; }
  
  private StandardValuesLoader standardValuesLoader = StandardValuesLoader.Instance;

  public List<int> DeterminantalUnitsIndexes { get; set; } = new List<int>();
  
  public List<string> DatabaseNames { get; set; } = new List<string>();
  
  public string SelectedDatabaseName { get; set; } = string.Empty;
  
  public int SelectedDatabaseIndex { get; set; }


  public List<string> StandardNames { get; set; } = new List<string>();
  
  public string SelectedStandardName { get; set; } = string.Empty;
  
  /// <summary>
  /// Starting selection indexes for standard, diameter series and diameter; they are positions in
  /// lists that are filled later.
  /// </summary>
  public int SelectedStandardIndex { get; set; } = 4;


  public List<string> DiameterSeries { get; set; } = new List<string>();
  
  public int SelectedDiameterSeriesIndex { get; set; } = 2;


  public List<string> WidthSeries { get; set; } = new List<string>();
  
  public int SelectedWidthSeriesIndex { get; set; }

  public bool HasInterior { get; set; }


  public List<string> Diameters { get; set; } = new List<string>();
  
  /// <summary>
  /// Replaces the contents of the existing diameter list with the given strings, keeping the same
  /// list instance.
  /// </summary>
  public void SetInnerDiameters(List<string> strings)
  {
   Diameters.Clear();
   for (int i = 0; i < strings.Count; i++)
    Diameters.Add(strings.ElementAt(i));
  }
  
  public int SelectedDiameterIndex { get; set; } = 7;
  

  public string SelectedDiameterName { get; set; } = string.Empty;
  
  public string SelectedName { get; set; } = string.Empty;
  
  /// <summary>
  /// Lists are copied into new instances, so later edits to either object's lists do not reach the
  /// other.
  /// </summary>
  public void Assign(RollingBearingDatabaseInput other)
  {
   DatabaseNames = new List<string>(other.DatabaseNames);
   StandardNames = new List<string>(other.StandardNames);
   DiameterSeries = new List<string>(other.DiameterSeries);
   WidthSeries = new List<string>(other.WidthSeries);
   Diameters = new List<string>(other.Diameters);
   SelectedDatabaseName = other.SelectedDatabaseName;
   SelectedStandardName = other.SelectedStandardName;
   SelectedDatabaseIndex = other.SelectedDatabaseIndex;
   SelectedStandardIndex = other.SelectedStandardIndex;
   SelectedDiameterSeriesIndex = other.SelectedDiameterSeriesIndex;
   SelectedWidthSeriesIndex = other.SelectedWidthSeriesIndex;
   SelectedDiameterIndex = other.SelectedDiameterIndex;
   SelectedDiameterName = other.SelectedDiameterName;
   SelectedName = other.SelectedName;
   HasInterior = other.HasInterior;
  }
  public void SetDefaultValues(RollingBearingDatabaseInput previousState)
  {
   // Takes the diameter string chosen in the previous state, reloads the diameters for the current
   // standard and series, and selects the same string if it is present, else index 0. It returns
   // early with the list untouched when the previous list is empty, and with an empty list when no
   // standard is found. previousState.SelectedDiameterIndex must be a valid position in its own
   // list.
   void TryToFindAcceptibleDiameter()
   {
    if (previousState.Diameters.Count == 0)
     return;
    string localValue = previousState.Diameters[previousState.SelectedDiameterIndex];
    Diameters.Clear();
    string standardName = standardValuesLoader.RollingBearingDatabase.TryGetStandardName(SelectedDatabaseIndex, SelectedStandardIndex);
    GostResourceTableValues bearingStandard = standardValuesLoader.GetRollingBearingStandardByName(standardName);
    if (bearingStandard == null)
     return;
    SetInnerDiameters(bearingStandard.TryGetInnerDiameters(SelectedDiameterSeriesIndex, SelectedWidthSeriesIndex));
    for (int i = 0; i < Diameters.Count; i++)
    {
     if (Diameters[i].Equals(localValue))
     {
      SelectedDiameterIndex = i;
      return;
     }
    }
    SelectedDiameterIndex = 0;
   }

   // Проверяем, какие именно варианты выбрал пользователь по окончании работы с окном.
   int state = -1;
   // state ends as the position of the first changed choice, in the order database, standard,
   // diameter series, width series, diameter, or stays -1 if nothing changed.
   bool dbCheck = SelectedDatabaseIndex != previousState.SelectedDatabaseIndex;
   bool stCheck = SelectedStandardIndex != previousState.SelectedStandardIndex;
   bool dsCheck = SelectedDiameterSeriesIndex != previousState.SelectedDiameterSeriesIndex;
   bool wsCheck = SelectedWidthSeriesIndex != previousState.SelectedWidthSeriesIndex;
   bool diCheck = SelectedDiameterIndex != previousState.SelectedDiameterIndex;
   List<bool> checks = new List<bool> { dbCheck, stCheck, dsCheck, wsCheck, diCheck };
   for (int i = 0; i < checks.Count; i++) 
   {
    if (checks[i])
    {
     state = i;
     break;
    }
   }


   // Example: previously database 0, standard 4, diameter series 2, width 0, diameter 7; now
   // diameter series 3. state is 2, so width series and diameter index become 0 and the list is
   // reloaded. If the old diameter string is at position 5 of the new list, SelectedDiameterIndex
   // becomes 5. With state 4 or -1 no reload happens.
   switch (state)
   {
    // Если пользователь выбрал иную БД, то считаем, что он впервые работает с БД, поэтому выставляем параметры по умолчанию.
    case 0:
     SelectedStandardIndex = 0;
     goto case 1;

    // Если пользователь выбрал иной тип рассматриваемого подшипника, то делаем то же самое..
    case 1:
     SelectedDiameterSeriesIndex = 0;
     goto case 2;

    // ...тоже самое для ряда диаметров..
    case 2:
     SelectedWidthSeriesIndex = 0;
     goto case 3;

    // ...тоже самое для ряда ширин...
    case 3:
     SelectedDiameterIndex = 0;
     goto default;

    // ...и для внутреннего диаметра.
    default:

     // Если пользователь внес корректировки в <StandardName>-<DiameterSeriesName>-<WidthSeriesName>-<InnerDiameter> (хотя бы в какой-то его части),
     // пробуем найти в новой информации подходящий внутреннмй диаметр.
     if (state >= 0 && state != 4)
      TryToFindAcceptibleDiameter();
	 break;
   }
   // Сохраняем последние параметры.
   previousState.Assign(this);
  }
 }
}
