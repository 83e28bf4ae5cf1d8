// Starts the game at the splash screen and plays it from the commands typed on standard input.
Host.Run(System.Console.In);
