-- machine_defaults.db: input and output settings per kind of machine. Row 1 is the default.
-- InputActive: 0 rising edge, 1 falling edge, 2 both. InputMode: 0 disabled, 1 firing pulse,
-- 2 learn, 3 setup, 4 ready. Output mode (RelayMode): 0 pass, 1 fail, 2 pass/fail, 3 chopper,
-- 4 disabled, 5 learn, 6 ready. Output state (RelayState): 0 normally open, 1 normally closed.
-- Delay and duration are in ms.
CREATE TABLE MachineDefaults (
    ID INTEGER PRIMARY KEY,
    Name TEXT NOT NULL,
    Input1EdgeActive INTEGER NOT NULL, Input1EdgeMode INTEGER NOT NULL,
    Input2EdgeActive INTEGER NOT NULL, Input2EdgeMode INTEGER NOT NULL,
    Input1LevelActive INTEGER NOT NULL, Input1LevelMode INTEGER NOT NULL,
    Input2LevelActive INTEGER NOT NULL, Input2LevelMode INTEGER NOT NULL,
    Output1Mode INTEGER NOT NULL, Output1Delay INTEGER NOT NULL, Output1Duration INTEGER NOT NULL, Output1State INTEGER NOT NULL,
    Output2Mode INTEGER NOT NULL, Output2Delay INTEGER NOT NULL, Output2Duration INTEGER NOT NULL, Output2State INTEGER NOT NULL
);
INSERT INTO MachineDefaults VALUES (1, 'Default',          0, 1, 0, 2, 0, 0, 0, 0,  1, 0, 100, 0,  0, 0, 100, 0);
INSERT INTO MachineDefaults VALUES (2, 'Crimp press',      0, 1, 0, 2, 0, 3, 0, 0,  1, 0, 200, 0,  5, 0, 200, 0);
INSERT INTO MachineDefaults VALUES (3, 'Chopper machine',  1, 1, 0, 2, 0, 3, 0, 4,  3, 50, 250, 1, 2, 0, 100, 0);
