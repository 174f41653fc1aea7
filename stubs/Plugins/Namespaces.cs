// Stand-in for the Google Play Games plugin, the pd.common library and Solnevik.Utils: the scripts import
// these namespaces but call nothing from them, so they are empty declarations.
namespace GooglePlayGames { }
namespace GooglePlayGames.BasicApi { }
namespace pd.common { }
namespace Solnevik.Utils { }
