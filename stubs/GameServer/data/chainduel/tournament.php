<html><head><title>chainduel/tournament</title></head><body><h1>chainduel/tournament</h1><p><a href="/chainduel/tournament.php?close=true">Close</a></p></body></html>
