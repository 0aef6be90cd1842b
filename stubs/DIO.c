/* Stand-in for the panel's DIO.dll: the digital lines that key the RS485 driver and wait for the
   seismic trigger. Here there are no lines: the pin calls succeed and the trigger has
   always come (IntON returns 0). Built as libDIO.so for Mono's DllImport("DIO.dll"). */
#include <stdint.h>

intptr_t OpenPort(const char *name) { (void)name; return 1; }
void ClosePort(intptr_t h) { (void)h; }
int UpPIN(int pin, intptr_t h) { (void)h; (void)pin; return 1; }
int DownPIN(int pin, intptr_t h) { (void)h; (void)pin; return 1; }
int IntON(intptr_t h, int pin, int wait) { (void)h; (void)pin; (void)wait; return 0; }
int IntOFF(intptr_t h) { (void)h; return 0; }
