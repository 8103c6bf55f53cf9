namespace MISAZO.Utility
{
}
