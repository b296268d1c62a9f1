/*
 * Start makes one LevelServer with this object as its delegate and asks it for levels with the
 * flag false and then true, then for gates. The Got callbacks store each array they are handed.
 * IsCurrentLevelEndless is false while currentLevel is null.
 */
using Kanga;
using SpillzServerObjects;

/// <summary>
/// Keeps the level lists and gates that LevelServer hands on, and the level being played.
/// </summary>
public class LevelManager : RequestBaseBehaviour, LevelServer.IDelegate
{
	public static LevelManager Instance { get; private set; }

	public SpillzLevel[] levels;
	public SpillzLevel[] arLevels;
	public SpillzWorld[] gates;
	public SpillzLevel currentLevel;

	private LevelServer m_levelServer;

	public LevelManager()
	{
		// The last LevelManager built becomes Instance.
		Instance = this;
	}

	public void Start()
	{
		m_levelServer = new LevelServer(this);
		m_levelServer.RequestLevels(false);
		m_levelServer.RequestLevels(true);
		m_levelServer.RequestGates();
	}

	public void GotLevels(SpillzLevel[] levels)
	{
		this.levels = levels;
	}

	public void GotARLevels(SpillzLevel[] levels)
	{
		arLevels = levels;
	}

	public void GotGates(SpillzWorld[] worlds)
	{
		gates = worlds;
	}

	public bool IsCurrentLevelEndless()
	{
		return currentLevel != null && currentLevel.isEndless;
	}
}
