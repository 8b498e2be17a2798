; Firmware library of the web services stand-in
[LaserJet Demo]
Path=LaserJetDemo_20261201.bdl?model=LaserJet+Demo
Name=LaserJetDemo_20261201.bdl
Version=20261201
Size=2012
Date=20261201
