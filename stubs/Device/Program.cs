// Stand-in of the Android platform for running WhiteSmile here: the phone's console.
using System;

Console.WriteLine(Device.Phone.Start());
string line;
while ((line = Console.ReadLine()) != null)
	Console.WriteLine(Device.Phone.Run(line));
