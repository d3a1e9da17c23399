/*
 * Sizes and fills the arrays of key, shaft keyway and hub keyway objects for a keyed joint, using
 * the key type, a number of assemblies and, in the longer constructors, per-part flags. Each
 * constructor sets a count field, allocates the matching array at that length and fills every slot
 * with a new default object. The tangential type multiplies the per-assembly counts by 2 or 4. A
 * part not requested through the flags keeps a null array and a zero count, so callers should
 * check the array before relying on the count.
 */
namespace TFlex.Gears.Plugin.Key
{
  internal class KeyAssembly
  {
    /// <summary>
    /// The constructors use their keyType, keyCreationType and flag arguments only to decide
    /// counts. They leave these properties and the IsKeyToBeCreated, IsShaftKeywayToBeCreated and
    /// IsHubKeywayToBeCreated fields at their defaults for callers to set.
    /// </summary>
    public KeyType KeyType { get; set; }
    public KeyCreationType KeyCreationType { get; set; }

    /// <summary>
    /// These arrays are get-only and assigned only in the constructors, so their lengths cannot
    /// change after construction.
    /// </summary>
    public Key[]     Keys { get; }
    public ShaftKeyway[] ShaftKeyways { get; }
    public HubKeyway[]   HubKeyways { get; }

    public bool IsKeyToBeCreated;
    public bool IsShaftKeywayToBeCreated;
    public bool IsHubKeywayToBeCreated;

    /// <summary>
    /// Each count equals the length of its array when that array exists, and stays 0 when it does
    /// not.
    /// </summary>
    public int numberOfKeys;
    public int numberOfShaftKeyways;
    public int numberOfHubKeyways;

    /// <summary>
    /// Counts come from the given key type. A tangential joint gets 4 keys, 2 shaft keyways and 2
    /// hub keyways; any other type gets one of each.
    /// </summary>
    public KeyAssembly(KeyType keyType)
    {
      if (keyType == KeyType.Tangential)
      {
        numberOfKeys = 4;
        Keys = new Key[numberOfKeys];
        for (int i = 0; i < numberOfKeys; i++)
          Keys[i] = new Key();

        numberOfShaftKeyways = 2;
        ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
        for (int i = 0; i < numberOfShaftKeyways; i++)
          ShaftKeyways[i] = new ShaftKeyway();

        numberOfHubKeyways = 2;
        HubKeyways = new HubKeyway[numberOfHubKeyways];
        for (int i = 0; i < numberOfHubKeyways; i++)
          HubKeyways[i] = new HubKeyway();
      }
      else
      {
        numberOfKeys = 1;
        Keys = new Key[numberOfKeys];
        Keys[0] = new Key();

        numberOfShaftKeyways = 1;
        ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
        ShaftKeyways[0] = new ShaftKeyway();

        numberOfHubKeyways = 1;
        HubKeyways = new HubKeyway[numberOfHubKeyways];
        HubKeyways[0] = new HubKeyway();
      }
    }

    /// <summary>
    /// Scales the default counts by the integer value n of numberOfKeyAssembles: the tangential
    /// type gives 4n keys and 2n of each keyway, and any other type gives n of each. If n were 3, a
    /// tangential joint would get 12 keys and 6 of each keyway.
    /// </summary>
    public KeyAssembly(KeyType keyType, NumberOfKeyAssembles numberOfKeyAssembles)
    {
      if (keyType == KeyType.Tangential)
      {
        numberOfKeys = 4 * (int)numberOfKeyAssembles;
        Keys = new Key[numberOfKeys];
        for (int i = 0; i < numberOfKeys; i++)
          Keys[i] = new Key();

        numberOfShaftKeyways = 2 * (int)numberOfKeyAssembles;
        ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
        for (int i = 0; i < numberOfShaftKeyways; i++)
          ShaftKeyways[i] = new ShaftKeyway();

        numberOfHubKeyways = 2 * (int)numberOfKeyAssembles;
        HubKeyways = new HubKeyway[numberOfHubKeyways];
        for (int i = 0; i < numberOfHubKeyways; i++)
          HubKeyways[i] = new HubKeyway();
      }
      else
      {
        numberOfKeys = (int)numberOfKeyAssembles;
        Keys = new Key[numberOfKeys];
        for (int i = 0; i < numberOfKeys; i++)
          Keys[i] = new Key();

        numberOfShaftKeyways = (int)numberOfKeyAssembles;
        ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
        for (int i = 0; i < numberOfShaftKeyways; i++)
          ShaftKeyways[i] = new ShaftKeyway();

        numberOfHubKeyways = (int)numberOfKeyAssembles;
        HubKeyways = new HubKeyway[numberOfHubKeyways];
        for (int i = 0; i < numberOfHubKeyways; i++)
          HubKeyways[i] = new HubKeyway();
      }
    }

    /// <summary>
    /// Uses the same counts as the two-argument constructor, but builds each array only when its
    /// flag is true; with all three flags false, every array is null and every count is 0.
    /// </summary>
    public KeyAssembly(KeyType keyType, NumberOfKeyAssembles numberOfKeyAssembles,
      bool isKeyToBeCreated, bool isShaftKeywayToBeCreated, bool isHubKeywayToBeCreated)
    {
      if (keyType == KeyType.Tangential)
      {
        if (isKeyToBeCreated)
        {
          numberOfKeys = 4 * (int)numberOfKeyAssembles;
          Keys = new Key[numberOfKeys];
          for (int i = 0; i < numberOfKeys; i++)
            Keys[i] = new Key();
        }
        if (isShaftKeywayToBeCreated)
        {
          numberOfShaftKeyways = 2 * (int)numberOfKeyAssembles;
          ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
          for (int i = 0; i < numberOfShaftKeyways; i++)
            ShaftKeyways[i] = new ShaftKeyway();
        }
        if (isHubKeywayToBeCreated)
        {
          numberOfHubKeyways = 2 * (int)numberOfKeyAssembles;
          HubKeyways = new HubKeyway[numberOfHubKeyways];
          for (int i = 0; i < numberOfHubKeyways; i++)
            HubKeyways[i] = new HubKeyway();
        }
      }
      else
      {
        if (isKeyToBeCreated)
        {
          numberOfKeys = (int)numberOfKeyAssembles;
          Keys = new Key[numberOfKeys];
          for (int i = 0; i < numberOfKeys; i++)
            Keys[i] = new Key();
        }
        if (isShaftKeywayToBeCreated)
        {
          numberOfShaftKeyways = (int)numberOfKeyAssembles;
          ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
          for (int i = 0; i < numberOfShaftKeyways; i++)
            ShaftKeyways[i] = new ShaftKeyway();
        }
        if (isHubKeywayToBeCreated)
        {
          numberOfHubKeyways = (int)numberOfKeyAssembles;
          HubKeyways = new HubKeyway[numberOfHubKeyways];
          for (int i = 0; i < numberOfHubKeyways; i++)
            HubKeyways[i] = new HubKeyway();
        }
      }
    }

    /// <summary>
    /// Takes the assembly count as a plain int, and keyCreationType affects only tangential keys.
    /// The count is not checked: 0 yields empty arrays, and a negative value makes the array
    /// allocation throw OverflowException.
    /// </summary>
    public KeyAssembly(KeyType keyType, int numberOfKeyAssembles,
      bool isKeyToBeCreated, bool isShaftKeywayToBeCreated, bool isHubKeywayToBeCreated, KeyCreationType keyCreationType)
    {
      if (keyType == KeyType.Tangential)
      {
        if (isKeyToBeCreated)
        {
          // A standard tangential assembly gets 2 keys, a custom one 4. For
          // example, 3 assemblies give 6 keys rather than 12. Keyway counts do not depend on this
          // setting.
          int k = keyCreationType == KeyCreationType.Standard ? 2 : 4;
          numberOfKeys = k * numberOfKeyAssembles;
          Keys = new Key[numberOfKeys];
          for (int i = 0; i < numberOfKeys; i++)
            Keys[i] = new Key();
        }
        if (isShaftKeywayToBeCreated)
        {
          numberOfShaftKeyways = 2 * numberOfKeyAssembles;
          ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
          for (int i = 0; i < numberOfShaftKeyways; i++)
            ShaftKeyways[i] = new ShaftKeyway();
        }
        if (isHubKeywayToBeCreated)
        {
          numberOfHubKeyways = 2 * numberOfKeyAssembles;
          HubKeyways = new HubKeyway[numberOfHubKeyways];
          for (int i = 0; i < numberOfHubKeyways; i++)
            HubKeyways[i] = new HubKeyway();
        }
      }
      else
      {
        if (isKeyToBeCreated)
        {
          numberOfKeys = numberOfKeyAssembles;
          // Requesting keys without either keyway gives exactly one key whatever the count is. For
          // example, 3 assemblies with keys only yield 1 key and null keyway arrays, while keys
          // plus shaft keyways yield 3 keys and 3 shaft keyways.
          if (!isShaftKeywayToBeCreated && !isHubKeywayToBeCreated)
          {
            numberOfKeys = 1;
          }
          Keys = new Key[numberOfKeys];
          for (int i = 0; i < numberOfKeys; i++)
            Keys[i] = new Key();
        }
        if (isShaftKeywayToBeCreated)
        {
          numberOfShaftKeyways = numberOfKeyAssembles;
          ShaftKeyways = new ShaftKeyway[numberOfShaftKeyways];
          for (int i = 0; i < numberOfShaftKeyways; i++)
            ShaftKeyways[i] = new ShaftKeyway();
        }
        if (isHubKeywayToBeCreated)
        {
          numberOfHubKeyways = numberOfKeyAssembles;
          HubKeyways = new HubKeyway[numberOfHubKeyways];
          for (int i = 0; i < numberOfHubKeyways; i++)
            HubKeyways[i] = new HubKeyway();
        }
      }
    }
  }
}
