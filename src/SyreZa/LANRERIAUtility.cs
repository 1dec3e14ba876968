// The namespace LANRERIAWebDashboard imports (using SyreZa.LANRERIAUtility); nothing in it is used.
namespace SyreZa.LANRERIAUtility
{
}
