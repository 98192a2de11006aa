<html><head><title>tournament</title></head><body><h1>tournament</h1><p><a href="/tournament.php?close=true">Close</a></p></body></html>
