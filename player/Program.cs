// The player: does the engine's part for this game. It builds the scenes, runs the frames and
// takes a person's typed commands (see README.md).
using System;

public static class Program
{
	public static int Main(string[] _args)
	{
		int _level = 0, _fps = Game.DefaultFps;
		string _prefs = "player.prefs";
		for (int i = 0; i + 1 < _args.Length; i += 2)
		{
			if (_args[i] == "--level") _level = int.Parse(_args[i + 1]);
			else if (_args[i] == "--prefs") _prefs = _args[i + 1];
			else if (_args[i] == "--fps") _fps = int.Parse(_args[i + 1]);
		}
		Game _game = new Game(Console.Out);
		_game.Start(_level, _prefs, _fps);
		string _line;
		while (!_game.Ended && (_line = Console.ReadLine()) != null)
		{
			_game.Command(_line);
		}
		_game.Stop();
		return 0;
	}
}
