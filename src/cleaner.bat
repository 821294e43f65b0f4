:wait
tasklist /FI "PID eq %WAIT_PID%" 2>nul | find "%WAIT_PID%" >nul
if not errorlevel 1 (
    timeout /t 1 /nobreak >nul
    goto wait
)
if "%CLEAR_ALL%"=="1" rd /s /q "%LOCALAPPDATA%\Power Browser"
del /f /q "%EXE_PATH%"
