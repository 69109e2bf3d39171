namespace Solmedex.TargetTracking
{
}
