// The lobby's media menus: pretest classroom, songs, stories and the store.
public enum EItemType
{
	classroom,
	song,
	story,
	store,
}
