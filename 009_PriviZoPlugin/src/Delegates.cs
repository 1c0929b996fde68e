namespace PriviZo.Plugin
{
}
