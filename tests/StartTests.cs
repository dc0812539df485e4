/*
 * Runs the program with an unknown argument and checks its exit code and last message.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void Unknown_command_exits_minus_one_with_its_message()
        {
            var dir = TestProgram.Copy();
            // The exit code -1 as the system reports it.
            Assert.Equal(255, TestProgram.Run(dir, "Nieznana"));
            Assert.Equal("Nieznane parametry wywołania: Nieznana", File.ReadAllText(dir + "TALVAREL-Serwer.LastMessage.txt"));
        }
    }
}
