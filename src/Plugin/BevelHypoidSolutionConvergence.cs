namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How the iterative hypoid solution decides that it has converged.
    /// </summary>
    public enum BevelHypoidSolutionConvergence
    {
        ByValue,
        ByISO23509Сriterion
    }
}
