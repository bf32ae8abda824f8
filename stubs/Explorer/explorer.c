/* Stands in for Windows Explorer (explorer.exe), the desktop shell: a process named "explorer" that stays up
   until it is killed, so that Cleaner (001) can stop it and start it again around locked files as it does on
   Windows (Process.GetProcessesByName("explorer"), Process.Start("explorer") from the PATH). */
#include <unistd.h>

int main(void)
{
    for (;;)
    {
        pause();
    }
    return 0;
}
