/*
 * Starts the menu, then runs each typed line as a command and prints the screen after it.
 */
using System;
using UnityEngine;

Gioco.Avvia ();
Engine.Frame ();
Console.WriteLine (Gioco.Schermo ());
for (string riga; (riga = Console.ReadLine ()) != null && Gioco.Comando (riga);) {
	Console.WriteLine (Gioco.Schermo ());
}
