// Engine stand-in: a plain console program in place of the industrial controller ("Engine")
// that the display talks to, which is not rebuilt here. It builds its frames with PDALib.
//
// It reads its variables from engine.txt beside it (name=value lines) and adds SystemTime_Local
// from the clock. Every 500 ms it sends FRLSN and FRLSV under its host name to the display's UDP
// port. It listens on that port + 1, prints every frame it gets and answers: FRCHK registers the
// sender up to the client limit (FRACK, past the limit FRNCK); FRSVA from a registered sender
// sets the value (FRRVA; from another, FRNRG); FRESV writes the values back to its file; FRECM
// answers FRRCM with the command echoed as done. Nothing else.
//
// Usage: mono Engine.exe [--file engine.txt] [--display 127.0.0.1] [--port 50005] [--clients 1]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PDALib;

namespace EngineStandIn
{
    class Engine
    {
        static readonly object myLock = new object();
        static readonly List<string> myNames = new List<string>();
        static readonly List<string> myValues = new List<string>();
        static readonly List<string> myClients = new List<string>();
        static readonly PDACommunication myComm = new PDACommunication(DeviceType.SERVER);
        static string myHost = Dns.GetHostName();
        static string myFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "engine.txt");
        static IPAddress myDisplay = IPAddress.Loopback;
        static int myPort = 50005;
        static int myMaxClients = 1;
        static UdpClient mySend = new UdpClient();

        static void Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--file": myFile = args[i + 1]; break;
                    case "--display": myDisplay = IPAddress.Parse(args[i + 1]); break;
                    case "--port": myPort = Convert.ToInt32(args[i + 1]); break;
                    case "--clients": myMaxClients = Convert.ToInt32(args[i + 1]); break;
                }
            }

            foreach (string line in File.ReadAllLines(myFile))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    myNames.Add(line.Substring(0, eq));
                    myValues.Add(line.Substring(eq + 1));
                }
            }

            Console.WriteLine("Engine stand-in " + myHost + ": sending to " + myDisplay + ":" + myPort
                + ", listening on " + (myPort + 1) + ", client limit " + myMaxClients);

            new Thread(SendLoop) { IsBackground = true }.Start();

            UdpClient recv = new UdpClient(myPort + 1);
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data = recv.Receive(ref from);
                foreach (string frame in Encoding.ASCII.GetString(data).Split('\0'))
                {
                    if (frame.Length > 0)
                        Handle(frame, from.Address);
                }
            }
        }

        static void SendLoop()
        {
            while (true)
            {
                lock (myLock)
                {
                    List<string> names = new List<string>(myNames);
                    List<string> values = new List<string>(myValues);
                    names.Add("SystemTime_Local");
                    values.Add(DateTime.Now.ToString("HHmmss"));
                    Send(myComm.CodeOutNames(myHost, names), myDisplay);
                    Send(myComm.CodeOutValues(myHost, values), myDisplay);
                }
                Thread.Sleep(500);
            }
        }

        static void Send(byte[] frame, IPAddress to)
        {
            mySend.Send(frame, frame.Length, new IPEndPoint(to, myPort));
        }

        /// <summary>
        /// Splits "$TYPE,host[,name[,value]]*hh" and builds the same fields again with PDALib;
        /// only a frame that comes out byte for byte the same (so its checksum holds) is answered.
        /// </summary>
        static void Handle(string frame, IPAddress from)
        {
            Console.WriteLine("got " + frame);
            int star = frame.LastIndexOf('*');
            FrameType type;
            if (!frame.StartsWith("$") || star < 7 || !Enum.TryParse(frame.Substring(1, 5), out type))
                return;
            string[] f = frame.Substring(7, star - 7).Split(new char[] { ',' }, 3);
            byte[] again = f.Length == 1 ? myComm.CodeFrame(type, f[0])
                : f.Length == 2 ? myComm.CodeFrame(type, f[0], f[1])
                : myComm.CodeFrame(type, f[0], f[1], f[2]);
            if (Encoding.ASCII.GetString(again) != frame + "\0")
            {
                Console.WriteLine("  bad checksum, ignored");
                return;
            }

            string host = f[0];
            string rest = frame.Substring(7, star - 7).Substring(host.Length).TrimStart(',');
            lock (myLock)
            {
                switch (type)
                {
                    case FrameType.FRCHK:
                        if (!myClients.Contains(host) && myClients.Count < myMaxClients)
                            myClients.Add(host);
                        Reply(myClients.Contains(host) ? FrameType.FRACK : FrameType.FRNCK, from);
                        break;
                    case FrameType.FRSVA:
                        int index = myNames.IndexOf(f[1]);
                        if (!myClients.Contains(host))
                            Reply(FrameType.FRNRG, from);
                        else if (index > -1 && f.Length == 3)
                        {
                            myValues[index] = f[2];
                            Send(myComm.CodeFrame(FrameType.FRRVA, myHost, f[1], f[2]), from);
                            Console.WriteLine("  " + f[1] + " = " + f[2]);
                        }
                        break;
                    case FrameType.FRESV:
                        List<string> lines = new List<string>();
                        for (int i = 0; i < myNames.Count; i++)
                            lines.Add(myNames[i] + "=" + myValues[i]);
                        File.WriteAllLines(myFile, lines.ToArray());
                        Console.WriteLine("  values written to " + myFile);
                        break;
                    case FrameType.FRECM:
                        Send(myComm.CodeFrame(FrameType.FRRCM, myHost, rest + " done"), from);
                        break;
                }
            }
        }

        static void Reply(FrameType type, IPAddress to)
        {
            Send(myComm.CodeFrame(type, myHost), to);
            Console.WriteLine("  answered " + type);
        }
    }
}
