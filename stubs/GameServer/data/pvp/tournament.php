<html><head><title>pvp/tournament</title></head><body><h1>pvp/tournament</h1><p><a href="/pvp/tournament.php?close=true">Close</a></p></body></html>
