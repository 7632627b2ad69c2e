using System;
using System.IO;

namespace AlnoNo.Tests
{
    // A folder of its own for each test class's files.
    public class Temp : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "alnono-" + Guid.NewGuid().ToString("N"));
        public Temp() { Directory.CreateDirectory(Dir); }
        public string this[string name] => Path.Combine(Dir, name);
        public void Dispose() { Directory.Delete(Dir, true); }
    }
}
