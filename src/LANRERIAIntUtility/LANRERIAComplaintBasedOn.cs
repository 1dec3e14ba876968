/*
 * Declares what a complaint can be based on: nothing, or escalation.
 */
namespace LANRERIAIntUtility
{
    public enum LANRERIAComplaintBasedOn
    {
        None = 0,
        Escalation = 1
    }
}
