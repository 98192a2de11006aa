<html><head><title>pvp_league/detail</title></head><body><h1>pvp_league/detail</h1><p><a href="/pvp_league/detail.php?close=true">Close</a></p></body></html>
