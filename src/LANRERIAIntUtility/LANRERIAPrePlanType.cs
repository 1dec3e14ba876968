/*
 * Without_Pre_Plan is 0, so an unset field means without a pre-plan.
 */
namespace LANRERIAIntUtility
{
    public enum LANRERIAPrePlanType
    {
        Without_Pre_Plan = 0,
        With_Pre_Plan = 1
    }
}
