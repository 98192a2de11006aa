<html><head><title>pvp_league/tournament</title></head><body><h1>pvp_league/tournament</h1><p><a href="/pvp_league/tournament.php?close=true">Close</a></p></body></html>
